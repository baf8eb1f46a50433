using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Plugins.Main.Location;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings
{

    /// <summary>
    /// This class manages <c>LocationCleaning</c>s and is used as one of the managers that need to be injected.
    /// </summary>
    public class LocationCleaningManager : BaseLocalChangesModelManager<LocationCleaning>, IFarmContextModelManager<LocationCleaning>
    {
        private readonly ApplicationSettings mAppSettings;

        private readonly LocationManager mLocationmanager;
        private readonly CleaningSubstanceManager mCleaningSubstanceManager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Constructor for the LocationCleaningManager.
        /// </summary>
        /// <param name="dataSyncService">Service that provides environment based sync functionality.</param>
        /// <param name="dbService">Service that provides environment based database functionailty.</param>
        /// <param name="appSettings">Object containing references to app settings.</param>
        /// <param name="locationManager">Manager that provides <c>Locations</c> to use as validation in the properties of this manager.</param>
        /// <param name="cleaningSubstanceManager">Manager that provides <c>CleaningSubstances</c> to use as validation in the properties of this manager.</param>
        /// <param name="serviceProviderManager">Manager that provides <c>ServiceProviders</c> to use as validation in the properties of this manager.</param>
        /// <param name="farmTimeZoneHelper">Object containing references to farm timezone.</param>
        public LocationCleaningManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            LocationManager locationManager,
            CleaningSubstanceManager cleaningSubstanceManager,
            ServiceProviderManager serviceProviderManager,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mDbService = dbService;

            mAppSettings = appSettings;
            mLocationmanager = locationManager;
            mCleaningSubstanceManager = cleaningSubstanceManager;
            mServiceProviderManager = serviceProviderManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // The plugin names and resource path tie this manager to its plugin and server
            // resource; changing them detaches local records from sync.
            PluginType = "HousesCore";
            UiPluginType = "HousesCore";
            // The resource path must match the one used by the matching API manager, or server
            // changes land in another resource.
            ResourceType = "locations/cleanings";
        }

        /// <summary>
        /// <see cref="IObjectModelManager{TObj}.GetPropertyList"/>
        /// <para>
        /// This manager class gets the properties from the corresponding plugin.
        /// </para>
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // The order of this list is the order in which properties are built and presented;
            // each entry is a new instance, so no state is shared between calls.
            return new List<IObjProperty>
            {
                // common properties
                new IdProperty<LocationCleaning>(),

                // plugin properties
                new Properties.ActivityTickProperty(mFarmTimeZoneHelper),
                new Properties.LocationIdProperty(mLocationmanager),
                new Properties.CleaningSubstanceIdProperty(mCleaningSubstanceManager),
                new Properties.ServiceProviderIdProperty(mServiceProviderManager),
                new Properties.ServiceNoProperty(),
                new Properties.DosageProperty(mAppSettings),
                new Properties.MethodProperty(),
                new Properties.DescriptionProperty(),

                // default properties
                new CreatedTimeProperty<LocationCleaning>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationCleaning>(mFarmTimeZoneHelper),

            };
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.GetDataQueryBySelectedFarm(DatabaseUnitOfWork)"/>
        /// </summary>
        public TableQuery<LocationCleaning> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The farm is read from settings on every call, so switching farms changes the result
            // of later queries without rebuilding the manager.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.CreateBySelectedFarm(DatabaseUnitOfWork, string, System.Collections.Generic.List{BaseTypeProperty})"/>
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // Every write below is bound to the farm selected at call time; a record cannot be
            // written to another farm through these methods.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.CreateBySelectedFarm(DatabaseUnitOfWork, TModel)"/>
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LocationCleaning model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.CreateBySelectedFarm(DatabaseUnitOfWork, List{TModel})"/>
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LocationCleaning> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.UpdateBySelectedFarm(DatabaseUnitOfWork, string, List{BaseTypeProperty})"/>
        /// </summary>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // The update is scoped to the selected farm, so an id that belongs to another farm is
            // not matched by this call.
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.DeleteBySelectedFarm(DatabaseUnitOfWork, string)"/>
        /// </summary>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            // The delete is scoped to the selected farm, like the update above.
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.DeleteBySelectedFarm(DatabaseUnitOfWork, List{string})"/>
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.DeleteAllByContext(DatabaseUnitOfWork, string)"/>
        /// </summary>
        /// <returns>The number of deleted entities.</returns>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Rows are removed from both the local database and the merged database, and the
            // counts are summed; a farm with three local and two merged rows returns five.
            var deletedEntities = 0;
            deletedEntities += writableDb.Db.Connection
                .Table<LocationCleaning>()
                .Delete(x => x.FarmId == contextId);
            // Without this second delete, merged rows of a removed farm would stay behind and
            // still be visible.
            deletedEntities += writableDb.MergedDb.Connection
                .Table<LocationCleaning>()
                .Delete(x => x.FarmId == contextId);

            return deletedEntities;
        }

    }
}
