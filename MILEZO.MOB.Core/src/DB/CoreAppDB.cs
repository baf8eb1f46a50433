/*
 * Creates or upgrades the app's tables and later empties them again, working on the two
 * connections held by one DatabaseUnitOfWork, Db and MergedDb. InitializeDatabase walks a fixed
 * list of entity types for each connection. UnloadDatabase clears table contents through four
 * helpers: general, master data, silo and location. The two connections do not hold the same set
 * of types: only Db has the sync bookkeeping, membership and permission types, and only MergedDb
 * has ActivityLog. Neither method commits; both act through the unit of work the caller passes in.
 */
using MILEZO.MOB.Data.Logs;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings.Tables;
using MILEZO.MOB.Data.Versions.ClientVersions;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Members;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Farms.Logs;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Locations.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync;

namespace MILEZO.MOB.Core.DB
{
    /// <summary>
    /// Static and stateless: every method takes the unit of work as its only input, so the same
    /// calls can run against any writable unit the caller opens.
    /// </summary>
    public static class CoreAppDB
    {
        /// <summary>
        /// Makes 25 calls against Db and 16 against MergedDb, one per mapped type.
        /// ApplicationSettingsTable and ClientVersion are set up here but are never cleared by
        /// UnloadDatabase, so their rows outlive an unload.
        /// </summary>
        public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
        {
            // DbUpgradeService reads and rewrites the rows of this settings table through Db's
            // connection.
            writableDb.Db.Connection.InitializeOrUpgrade<ApplicationSettingsTable>();
            writableDb.Db.Connection.InitializeOrUpgrade<ClientVersion>();
            // LastUpdateTimestamp, MasterChangeInfo and DetailChangeInfo are set up only on Db;
            // MergedDb gets no copy of them.
            writableDb.Db.Connection.InitializeOrUpgrade<LastUpdateTimestamp>();
            writableDb.Db.Connection.InitializeOrUpgrade<MasterChangeInfo>();
            writableDb.Db.Connection.InitializeOrUpgrade<DetailChangeInfo>();
            // AccessRight, OrganizationUser, OrganizationUserMe, PermissionMe and FarmMember are
            // also Db-only, whereas Organization and Farm appear on both connections.
            writableDb.Db.Connection.InitializeOrUpgrade<AccessRight>();
            writableDb.Db.Connection.InitializeOrUpgrade<FMSupplier>();
            writableDb.Db.Connection.InitializeOrUpgrade<OrganizationUser>();
            writableDb.Db.Connection.InitializeOrUpgrade<OrganizationUserMe>();
            writableDb.Db.Connection.InitializeOrUpgrade<PermissionMe>();
            writableDb.Db.Connection.InitializeOrUpgrade<UiSetting>();
            writableDb.Db.Connection.InitializeOrUpgrade<Organization>();
            writableDb.Db.Connection.InitializeOrUpgrade<Farm>();
            writableDb.Db.Connection.InitializeOrUpgrade<FarmMember>();
            writableDb.Db.Connection.InitializeOrUpgrade<Location>();
            writableDb.Db.Connection.InitializeOrUpgrade<User>();
            writableDb.Db.Connection.InitializeOrUpgrade<Attachment>();
            writableDb.Db.Connection.InitializeOrUpgrade<CurveProfile>();
            // The curve types are named with full namespaces. These seven detail types plus
            // CurveProfile are set up the same way on MergedDb below.
            writableDb.Db.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.Feeds.CurveFeed>();
            writableDb.Db.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValue>();
            writableDb.Db.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.WaterValues.CurveWaterValue>();
            writableDb.Db.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.ClimateValues.CurveClimateValue>();
            writableDb.Db.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.EggValues.CurveEggValue>();
            writableDb.Db.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.LightValues.CurveLightValue>();
            writableDb.Db.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.Liveabilities.CurveLiveability>();

            // MergedDb gets a subset of Db's types plus ActivityLog. A type added to Db that
            // MergedDb also needs requires its own line here, because nothing copies the list
            // across.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<UiSetting>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Organization>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Farm>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Location>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<User>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Attachment>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<CurveProfile>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.Feeds.CurveFeed>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValue>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.WaterValues.CurveWaterValue>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.ClimateValues.CurveClimateValue>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.EggValues.CurveEggValue>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.LightValues.CurveLightValue>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<MILEZO.MOB.Data.CurveProfiles.Liveabilities.CurveLiveability>();
            // ActivityLog is set up only on MergedDb; this method never lists it for Db.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ActivityLog>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<FMSupplier>();
        }

        /// <summary>
        /// Empties tables in four groups, in this order, on both connections. Each helper clears Db
        /// first and then MergedDb for its own group. Rows are removed but the tables themselves
        /// stay. ApplicationSettingsTable and ClientVersion are not touched.
        /// </summary>
        public static void UnloadDatabase(DatabaseUnitOfWork writableDb)
        {
            // If a DeleteAll throws partway through, the later groups are never reached. The
            // earlier deletes are left in whatever state the caller's unit of work ends up in.
            DeleteGeneralTable(writableDb);
            DeleteMasterDataTable(writableDb);
            DeleteSiloTable(writableDb);
            DeleteLocationTable(writableDb);
        }

        /// <summary>
        /// Clears users, organisations, farms and their activity records, the sync bookkeeping and
        /// the curve profiles: rows of 27 types on Db and 20 on MergedDb.
        /// </summary>
        private static void DeleteGeneralTable(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<User>();
            writableDb.Db.Connection.DeleteAll<MasterChangeInfo>();
            writableDb.Db.Connection.DeleteAll<DetailChangeInfo>();
            writableDb.Db.Connection.DeleteAll<UiSetting>();
            writableDb.Db.Connection.DeleteAll<Organization>();
            writableDb.Db.Connection.DeleteAll<OrganizationUserMe>();
            writableDb.Db.Connection.DeleteAll<OrganizationUser>();
            writableDb.Db.Connection.DeleteAll<Farm>();
            writableDb.Db.Connection.DeleteAll<FarmMember>();
            writableDb.Db.Connection.DeleteAll<AccessRight>();
            writableDb.Db.Connection.DeleteAll<FMSupplier>();
            writableDb.Db.Connection.DeleteAll<PermissionMe>();
            // LastUpdateTimestamp rows are removed in the same pass as the data rows, so both are
            // emptied together.
            writableDb.Db.Connection.DeleteAll<LastUpdateTimestamp>();
            writableDb.Db.Connection.DeleteAll<FarmFullLog>();
            writableDb.Db.Connection.DeleteAll<FarmAlarm>();
            writableDb.Db.Connection.DeleteAll<FarmHardwareIssue>();
            writableDb.Db.Connection.DeleteAll<FarmPowerFailure>();
            writableDb.Db.Connection.DeleteAll<FarmVisit>();
            writableDb.Db.Connection.DeleteAll<Attachment>();
            // CurveProfile and all seven curve detail types are cleared together, matching the
            // eight curve types that InitializeDatabase sets up on each connection.
            writableDb.Db.Connection.DeleteAll<CurveProfile>();
            writableDb.Db.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.Feeds.CurveFeed>();
            writableDb.Db.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValue>();
            writableDb.Db.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.WaterValues.CurveWaterValue>();
            writableDb.Db.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.ClimateValues.CurveClimateValue>();
            writableDb.Db.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.EggValues.CurveEggValue>();
            writableDb.Db.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.LightValues.CurveLightValue>();
            writableDb.Db.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.Liveabilities.CurveLiveability>();

            // On MergedDb, the clearing covers ActivityLog and the farm activity types. It does
            // not touch the membership, permission and sync types, which exist only on Db.
            writableDb.MergedDb.Connection.DeleteAll<UiSetting>();
            writableDb.MergedDb.Connection.DeleteAll<User>();
            writableDb.MergedDb.Connection.DeleteAll<Organization>();
            writableDb.MergedDb.Connection.DeleteAll<Farm>();
            writableDb.MergedDb.Connection.DeleteAll<FarmFullLog>();
            writableDb.MergedDb.Connection.DeleteAll<FarmAlarm>();
            writableDb.MergedDb.Connection.DeleteAll<FarmHardwareIssue>();
            writableDb.MergedDb.Connection.DeleteAll<FarmPowerFailure>();
            writableDb.MergedDb.Connection.DeleteAll<FarmVisit>();
            writableDb.MergedDb.Connection.DeleteAll<Attachment>();
            // ActivityLog and FMSupplier are cleared here, matching the two types that
            // InitializeDatabase adds to MergedDb after the curve tables.
            writableDb.MergedDb.Connection.DeleteAll<ActivityLog>();
            writableDb.MergedDb.Connection.DeleteAll<FMSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<CurveProfile>();
            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.Feeds.CurveFeed>();
            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValue>();
            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.WaterValues.CurveWaterValue>();
            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.ClimateValues.CurveClimateValue>();
            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.EggValues.CurveEggValue>();
            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.LightValues.CurveLightValue>();
            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.CurveProfiles.Liveabilities.CurveLiveability>();
        }

        /// <summary>
        /// Master data: the same eight types are emptied on Db and then on MergedDb, in the same
        /// order on each.
        /// </summary>
        private static void DeleteMasterDataTable(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<AnimalCatcher>();
            writableDb.Db.Connection.DeleteAll<AnimalSupplier>();
            writableDb.Db.Connection.DeleteAll<CleaningSubstance>();
            writableDb.Db.Connection.DeleteAll<Component>();
            writableDb.Db.Connection.DeleteAll<FeedSupplier>();
            writableDb.Db.Connection.DeleteAll<Medicament>();
            writableDb.Db.Connection.DeleteAll<Vaccine>();
            writableDb.Db.Connection.DeleteAll<Veterinarian>();
            writableDb.MergedDb.Connection.DeleteAll<AnimalCatcher>();
            writableDb.MergedDb.Connection.DeleteAll<AnimalSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<CleaningSubstance>();
            writableDb.MergedDb.Connection.DeleteAll<Component>();
            writableDb.MergedDb.Connection.DeleteAll<FeedSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<Medicament>();
            writableDb.MergedDb.Connection.DeleteAll<Vaccine>();
            writableDb.MergedDb.Connection.DeleteAll<Veterinarian>();
        }

        /// <summary>
        /// Silo data: seven types, with the same list and order on both connections.
        /// </summary>
        private static void DeleteSiloTable(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<Silo>();
            writableDb.Db.Connection.DeleteAll<SiloCleaning>();
            writableDb.Db.Connection.DeleteAll<SiloDisinfection>();
            writableDb.Db.Connection.DeleteAll<SiloFeedDelivery>();
            writableDb.Db.Connection.DeleteAll<SiloFillLevel>();
            writableDb.Db.Connection.DeleteAll<SiloMaintenance>();
            writableDb.Db.Connection.DeleteAll<SiloLocation>();

            writableDb.MergedDb.Connection.DeleteAll<Silo>();
            writableDb.MergedDb.Connection.DeleteAll<SiloCleaning>();
            writableDb.MergedDb.Connection.DeleteAll<SiloDisinfection>();
            writableDb.MergedDb.Connection.DeleteAll<SiloFeedDelivery>();
            writableDb.MergedDb.Connection.DeleteAll<SiloFillLevel>();
            writableDb.MergedDb.Connection.DeleteAll<SiloMaintenance>();
            writableDb.MergedDb.Connection.DeleteAll<SiloLocation>();
        }

        /// <summary>
        /// Location data: Location itself plus its log and four activity types, cleared on Db and
        /// then on MergedDb.
        /// </summary>
        private static void DeleteLocationTable(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<Location>();
            writableDb.Db.Connection.DeleteAll<LocationLog>();
            writableDb.Db.Connection.DeleteAll<LocationCleaning>();
            writableDb.Db.Connection.DeleteAll<LocationCleaningDrinkingSystem>();
            writableDb.Db.Connection.DeleteAll<LocationDisinfection>();
            writableDb.Db.Connection.DeleteAll<LocationPestControl>();

            writableDb.MergedDb.Connection.DeleteAll<Location>();
            writableDb.MergedDb.Connection.DeleteAll<LocationLog>();
            writableDb.MergedDb.Connection.DeleteAll<LocationCleaning>();
            writableDb.MergedDb.Connection.DeleteAll<LocationCleaningDrinkingSystem>();
            writableDb.MergedDb.Connection.DeleteAll<LocationDisinfection>();
            writableDb.MergedDb.Connection.DeleteAll<LocationPestControl>();
        }
    }
}
