using System.Collections.Generic;
using System.Linq;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems
{

    /// <summary>
    /// This class manages <c>LocationCleaningDrinkingSystem</c>s and is used as one of the managers that need to be injected.
    /// </summary>
    public class LocationCleaningDrinkingSystemManager : BaseLocalChangesModelManager<LocationCleaningDrinkingSystem>, IFarmContextModelManager<LocationCleaningDrinkingSystem>
    {
        private readonly ApplicationSettings mAppSettings;

        private readonly LocationManager mLocationmanager;
        private readonly CleaningSubstanceManager mCleaningSubstanceManager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Constructor for the LocationCleaningDrinkingSystemManager.
        /// </summary>
        /// <param name="dataSyncService">Service that provides environment based sync functionality.</param>
        /// <param name="dbService">Service that provides environment based database functionailty.</param>
        /// <param name="appSettings">Object containing references to app settings.</param>
        /// <param name="locationManager">Manager that provides <c>Locations</c> to use as validation in the properties of this manager.</param>
        /// <param name="cleaningSubstanceManager">Manager that provides <c>CleaningSubstances</c> to use as validation in the properties of this manager.</param>
        /// <param name="serviceProviderManager">Manager that provides <c>ServiceProviders</c> to use as validation in the properties of this manager.</param>
        /// <param name="farmTimeZoneHelper">Object containing references to farm timezone.</param>
        public LocationCleaningDrinkingSystemManager(ISyncService dataSyncService,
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
            // resource; they must match the API manager path.
            PluginType = "HousesCore";
            UiPluginType = "HousesCore";
            ResourceType = "locations/cleaningdrinkingsystems";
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
            // each call builds new instances.
            return new List<IObjProperty>
            {
                // common properties
                new IdProperty<LocationCleaningDrinkingSystem>(),

                // plugin properties
                new ActivityTickProperty(mFarmTimeZoneHelper),
                new LocationIdProperty(mLocationmanager),
                new CleaningSubstanceIdProperty(mCleaningSubstanceManager),
                new ServiceProviderIdProperty(mServiceProviderManager),
                new ServiceNoProperty(),
                new DosageProperty(mAppSettings),
                new MethodProperty(),
                new DescriptionProperty(),

                // default properties
                new CreatedTimeProperty<LocationCleaningDrinkingSystem>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationCleaningDrinkingSystem>(mFarmTimeZoneHelper),

            };
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.GetDataQueryBySelectedFarm(DatabaseUnitOfWork)"/>
        /// </summary>
        public TableQuery<LocationCleaningDrinkingSystem> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The farm is read from settings on every call, so switching farms changes the result
            // without rebuilding the manager.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.CreateBySelectedFarm(DatabaseUnitOfWork, string, System.Collections.Generic.List{BaseTypeProperty})"/>
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // Every write below is bound to the farm selected at call time.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.CreateBySelectedFarm(DatabaseUnitOfWork, TModel)"/>
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LocationCleaningDrinkingSystem model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.CreateBySelectedFarm(DatabaseUnitOfWork, List{TModel})"/>
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LocationCleaningDrinkingSystem> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.UpdateBySelectedFarm(DatabaseUnitOfWork, string, List{BaseTypeProperty})"/>
        /// </summary>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // The update is scoped to the selected farm, so an id from another farm is not
            // matched.
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// <see cref="IFarmContextModelManager{TModel}.DeleteBySelectedFarm(DatabaseUnitOfWork, string)"/>
        /// </summary>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            // The delete is scoped to the selected farm, like the update.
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
            // Rows are removed from both the local and the merged database and the counts summed;
            // two local and one merged row return three.
            var deletedEntities = 0;
            deletedEntities += writableDb.Db.Connection
                .Table<LocationCleaningDrinkingSystem>()
                .Delete(x => x.FarmId == contextId);
            // Without this second delete, merged rows of a removed farm would remain visible.
            deletedEntities += writableDb.MergedDb.Connection
                .Table<LocationCleaningDrinkingSystem>()
                .Delete(x => x.FarmId == contextId);

            return deletedEntities;
        }

    }
}
