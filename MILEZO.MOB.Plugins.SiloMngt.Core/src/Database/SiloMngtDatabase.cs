/*
 * Creates or upgrades the tables for eight silo entity types: silos, locations, feed deliveries,
 * fill levels, cleanings, disinfections, maintenances and logs. Both the Db and MergedDb
 * connections of one writable unit of work get the same types in the same order.
 */
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.Logs;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MOB.Common.DB;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Database
{
    public static class SiloMngtDatabase
    {
        /// <summary>
        /// Does not commit, so the caller's unit of work decides when the changes take effect. A
        /// new silo entity type needs a line in both blocks, or one of the two connections will
        /// have no table for it.
        /// </summary>
        public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.InitializeOrUpgrade<Silo>();
            writableDb.Db.Connection.InitializeOrUpgrade<SiloLocation>();
            writableDb.Db.Connection.InitializeOrUpgrade<SiloFeedDelivery>();
            writableDb.Db.Connection.InitializeOrUpgrade<SiloFillLevel>();
            writableDb.Db.Connection.InitializeOrUpgrade<SiloCleaning>();
            writableDb.Db.Connection.InitializeOrUpgrade<SiloDisinfection>();
            writableDb.Db.Connection.InitializeOrUpgrade<SiloMaintenance>();
            writableDb.Db.Connection.InitializeOrUpgrade<SiloLog>();

            writableDb.MergedDb.Connection.InitializeOrUpgrade<Silo>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<SiloLocation>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<SiloFeedDelivery>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<SiloFillLevel>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<SiloCleaning>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<SiloDisinfection>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<SiloMaintenance>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<SiloLog>();
        }
    }
}
