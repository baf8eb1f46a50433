/*
 * Makes sure the version info table exists in both the local and merged databases, creating it
 * only where missing, so repeat calls change nothing.
 */
using MOB.Common.DB.Tables;

namespace MOB.Common.DB
{
    public static class DatabaseInitializer
    {
        public static void Initialize(DatabaseUnitOfWork writableDb)
        {
            if (!writableDb.Db.Connection.HasTable(typeof(DatabaseTableVersionInfo).Name))
            {
                writableDb.Db.Connection.CreateTable<DatabaseTableVersionInfo>();
            }

            if (!writableDb.MergedDb.Connection.HasTable(typeof(DatabaseTableVersionInfo).Name))
            {
                writableDb.MergedDb.Connection.CreateTable<DatabaseTableVersionInfo>();
            }
        }
    }
}
