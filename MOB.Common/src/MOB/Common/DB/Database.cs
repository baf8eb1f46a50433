using System.Threading;
using SQLite;

namespace MOB.Common.DB
{
    /// <summary>
    /// One SQLite connection to a database file, guarded by a lock shared by every Database on
    /// that file: LockRead lets several readers in at once, LockWrite lets one writer in alone.
    /// The lock belongs to the thread that took it, so Release and Dispose must run on that thread.
    /// Dispose closes the connection and releases the lock.
    /// </summary>
    public class Database : IDatabase
    {
        private readonly string mDatabaseFilePath;
        private readonly ReaderWriterLock mLocker;
        private SQLiteConnection mConnection;
        private bool mIsWriteLocked;
        private bool mIsReadLocked;

        public Database(string databaseFilePath, ReaderWriterLock locker)
        {
            mDatabaseFilePath = databaseFilePath;
            mLocker = locker;
        }

        /// <summary>
        /// Opened on first use; the file is created when it does not exist.
        /// </summary>
        public SQLiteConnection Connection
        {
            get
            {
                if (mConnection == null)
                {
                    mConnection = new SQLiteConnection(mDatabaseFilePath);
                }
                return mConnection;
            }
        }

        public void LockWrite()
        {
            mLocker.AcquireWriterLock(Timeout.Infinite);
            mIsWriteLocked = true;
        }

        public void LockRead()
        {
            mLocker.AcquireReaderLock(Timeout.Infinite);
            mIsReadLocked = true;
        }

        /// <summary>
        /// Releases the lock this instance took, if any.
        /// </summary>
        public void Release()
        {
            if (mIsWriteLocked)
            {
                mIsWriteLocked = false;
                mLocker.ReleaseWriterLock();
            }
            else if (mIsReadLocked)
            {
                mIsReadLocked = false;
                mLocker.ReleaseReaderLock();
            }
        }

        public void Dispose()
        {
            if (mConnection != null)
            {
                mConnection.Dispose();
                mConnection = null;
            }
            Release();
        }
    }
}
