/*
 * Wraps the local and merged databases so that a transaction is begun, committed or rolled back on
 * both together. The IsInTrasaction flag turns a second BeginTransaction, or a Commit or Rollback
 * with none open, into a no-op.
 */
using System;

namespace MOB.Common.DB
{
    public class DatabaseUnitOfWork : System.IDisposable
    {
        public IDatabase Db { get; private set; }
        public IDatabase MergedDb { get; private set; }
        public bool IsInTrasaction { get; private set; }

        public DatabaseUnitOfWork(IDatabase db, IDatabase mergedDb)
        {
            Db = db;
            MergedDb = mergedDb;
        }

        /// <summary>
        /// Returns this so that calls can be chained.
        /// </summary>
        public DatabaseUnitOfWork BeginTransaction()
        {
            if (!IsInTrasaction)
            {
                Db.Connection.BeginTransaction();
                MergedDb.Connection.BeginTransaction();

                IsInTrasaction = true;
            }

            return this;
        }

        public void Commit()
        {
            if (IsInTrasaction)
            {
                Db.Connection.Commit();
                MergedDb.Connection.Commit();

                IsInTrasaction = false;
            }
        }

        public void Rollback()
        {
            if (IsInTrasaction)
            {
                Db.Connection.Rollback();
                MergedDb.Connection.Rollback();

                IsInTrasaction = false;
            }
        }

        #region IDisposable implementation

        /// <summary>
        /// A transaction still open here is rolled back before both databases are disposed, and
        /// Debugger.Break stops an attached debugger at that point.
        /// </summary>
        public void Dispose()
        {
            if (IsInTrasaction)
            {
                Rollback();

                System.Diagnostics.Debugger.Break();
            }

            Db.Dispose();
            MergedDb.Dispose();
        }

        #endregion
    }
}
