/*
 * Hands out DatabaseUnitOfWork objects that pair the main database file with a merged one. Each
 * Database is built over a lock that the service keeps for its file. Writable units lock both
 * files for writing and, by default, begin a transaction. Readable units lock both files for
 * reading and start no transaction.
 */
using System.Threading;

namespace MOB.Common.DB
{
    public class DatabaseService : IDatabaseService
    {
        /// <summary>
        /// Created once per service and passed to every Database it builds, so all units of work on
        /// one file share this lock.
        /// </summary>
        private readonly ReaderWriterLock mLocker;
        private readonly ReaderWriterLock mMergedLocker;

        private readonly string mDatabaseFilePath;
        private readonly string mMergedDatabaseFilePath;

        public DatabaseService(string databaseFilePath, string mergedDatabaseFilePath)
        {
            mDatabaseFilePath = databaseFilePath;
            mMergedDatabaseFilePath = mergedDatabaseFilePath;

            mLocker = new ReaderWriterLock();
            mMergedLocker = new ReaderWriterLock();
        }

        public DatabaseUnitOfWork CreateWritable(bool inTransaction = true)
        {
            // The main file is locked before the merged one, in the same order CreateReadable
            // uses.
            Database db = new Database(mDatabaseFilePath, mLocker);
            db.LockWrite();

            Database mergedDb = new Database(mMergedDatabaseFilePath, mMergedLocker);
            mergedDb.LockWrite();

            DatabaseUnitOfWork uow = new DatabaseUnitOfWork(db, mergedDb);
            if (inTransaction)
            {
                uow.BeginTransaction();
            }
            return uow;
        }

        public DatabaseUnitOfWork CreateReadable()
        {
            Database db = new Database(mDatabaseFilePath, mLocker);
            db.LockRead();

            Database mergedDb = new Database(mMergedDatabaseFilePath, mMergedLocker);
            mergedDb.LockRead();

            DatabaseUnitOfWork uow = new DatabaseUnitOfWork(db, mergedDb);
            return uow;
        }

        public DatabaseUnitOfWork CreateTransaction()
        {
            return CreateWritable(true);
        }
    }
}
