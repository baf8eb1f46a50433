/*
 * Creates or upgrades the schema for the full log table and the four activity tables, once in the
 * main database and once in the merged database, all within the caller's writable unit. The caller
 * then commits.
 */
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Farms.Logs;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Database
{
    public static class ActivityLogDatabase
    {
        /// <summary>
        /// Called during plugin creation. The table list here matches the tables that
        /// ActivityLogDataLoader.Unload empties, and keeping the two lists in step means Unload
        /// clears everything created here.
        /// </summary>
        public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.InitializeOrUpgrade<FarmFullLog>();
            writableDb.Db.Connection.InitializeOrUpgrade<FarmVisit>();
            writableDb.Db.Connection.InitializeOrUpgrade<FarmAlarm>();
            writableDb.Db.Connection.InitializeOrUpgrade<FarmHardwareIssue>();
            writableDb.Db.Connection.InitializeOrUpgrade<FarmPowerFailure>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<FarmFullLog>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<FarmVisit>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<FarmAlarm>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<FarmHardwareIssue>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<FarmPowerFailure>();
        }
    }
}
