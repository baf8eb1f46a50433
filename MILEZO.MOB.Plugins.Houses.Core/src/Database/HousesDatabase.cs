/*
 * Creates or upgrades the tables for six location entity types, a log and five activity kinds, on
 * both the regular and the merged database of one writable unit of work.
 */
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Locations.Logs;

using MOB.Common.DB;


namespace MILEZO.MOB.Plugins.Houses.Core.Database
{
    public static class HousesDatabase
    {

        public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
        {
            var regularDb = writableDb.Db;
            var mergedDb = writableDb.MergedDb;

            // No Commit is issued here; the caller that owns writableDb decides when these schema
            // changes are committed.
            regularDb.Connection.InitializeOrUpgrade<LocationLog>();
            regularDb.Connection.InitializeOrUpgrade<LocationCleaning>();
            regularDb.Connection.InitializeOrUpgrade<LocationCleaningDrinkingSystem>();
            regularDb.Connection.InitializeOrUpgrade<LocationDisinfection>();
            regularDb.Connection.InitializeOrUpgrade<LocationEmergencyPowerSupplyTest>();
            regularDb.Connection.InitializeOrUpgrade<LocationPestControl>();

            // The merged database gets exactly the same six types in the same order. The demo
            // loader inserts identical rows into both databases, so a type added to only one list
            // would leave the other without its table.
            mergedDb.Connection.InitializeOrUpgrade<LocationLog>();
            mergedDb.Connection.InitializeOrUpgrade<LocationCleaning>();
            mergedDb.Connection.InitializeOrUpgrade<LocationCleaningDrinkingSystem>();
            mergedDb.Connection.InitializeOrUpgrade<LocationDisinfection>();
            mergedDb.Connection.InitializeOrUpgrade<LocationEmergencyPowerSupplyTest>();
            mergedDb.Connection.InitializeOrUpgrade<LocationPestControl>();
        }

    }
}
