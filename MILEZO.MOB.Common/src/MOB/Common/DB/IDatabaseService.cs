namespace MOB.Common.DB
{
    public interface IDatabaseService
    {
        /// <summary>
        /// The unit of work runs inside a transaction unless false is passed.
        /// </summary>
        DatabaseUnitOfWork CreateWritable(bool inTransaction = true);

        DatabaseUnitOfWork CreateReadable();

        /// <summary>
        /// A writable unit of work inside a transaction.
        /// </summary>
        DatabaseUnitOfWork CreateTransaction();
    }
}
