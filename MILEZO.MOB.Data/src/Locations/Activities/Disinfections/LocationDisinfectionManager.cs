/*
 * Manages locally stored disinfection records and their editable properties for the currently
 * selected farm. GetPropertyList builds the property objects that read and write each model field;
 * it gives them the location, disinfectant and service-provider managers for reference lookups and
 * the farm time-zone helper for dates. The BySelectedFarm methods read SelectedFarm from the
 * settings on each call and pass it to the base Create, Update and Delete overloads, which return
 * change info. DeleteAllByContext clears one farm's rows directly from both database connections.
 * ResourceType matches the path string that LocationDisinfectionApiManager passes to its base
 * class.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using System.Linq;
using MOB.Common.DB;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using SQLite;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections
{
    public class LocationDisinfectionManager : BaseLocalChangesModelManager<LocationDisinfection>, IFarmContextModelManager<LocationDisinfection>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly LocationManager mLocationmanager;
        private readonly DisinfectantManager mDisinfectantManager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public LocationDisinfectionManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, LocationManager locationManager, DisinfectantManager disinfectantManager, ServiceProviderManager serviceProviderManager, FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mLocationmanager = locationManager;
            mDisinfectantManager = disinfectantManager;
            mServiceProviderManager = serviceProviderManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            // Both plugin type fields are set to HousesCore.
            PluginType = "HousesCore";
            UiPluginType = "HousesCore";
            ResourceType = "locations/disinfections";
        }


        /// <summary>
        /// Each call returns a new list with new property instances, so values bound on one list do
        /// not leak into another. The ids, date, dosage and text properties all act on
        /// LocationDisinfection.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new IdProperty<LocationDisinfection>(),
                new ActivityTickProperty(mFarmTimeZoneHelper),
                new LocationIdProperty(mLocationmanager),
                new DisinfectantIdProperty(mDisinfectantManager),
                new ServiceProviderIdProperty(mServiceProviderManager),
                new ServiceNoProperty(),
                new DosageProperty(mAppSettings),
                new MethodProperty(),
                new DescriptionProperty(),
                new CreatedTimeProperty<LocationDisinfection>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationDisinfection>(mFarmTimeZoneHelper),
            };
        }


        /// <summary>
        /// Narrows the base query to rows whose FarmId equals the selected farm in the application
        /// settings.
        /// </summary>
        public TableQuery<LocationDisinfection> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Creates from an id and a property list. The selected farm is read at call time and
        /// becomes the farm argument of the base Create.
        /// </summary>
        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LocationDisinfection model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// The list overload still returns a single change info, the one the base list Create
        /// returns.
        /// </summary>
        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LocationDisinfection> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Updates the object with this id under the selected farm using the given property values.
        /// </summary>
        public Sync.Model.Table.MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// The bulk delete returns the list of change info that the base list overload produces.
        /// </summary>
        public List<Sync.Model.Table.MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }


        /// <summary>
        /// Deletes every row whose FarmId matches contextId from both the main and the merged
        /// database and adds the two counts, so 3 rows in Db and 2 in MergedDb return 5. It calls
        /// the connections directly and produces no change info.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<LocationDisinfection>().Delete(x => x.FarmId == contextId) + writableDb.MergedDb.Connection.Table<LocationDisinfection>().Delete(x => x.FarmId == contextId);
        }
    }
}
