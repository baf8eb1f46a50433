/*
 * Manages water service records in the local database on top of a local-changes base class, and
 * scopes them to a farm. GetPropertyList supplies the property set for a water service object.
 * Each BySelectedFarm method wraps a base Create, Update, Delete or query call, using the farm
 * read from ApplicationSettings.SelectedFarm at the time of the call. DeleteAllByContext instead
 * deletes directly through both connections of a unit of work and returns the combined row count.
 */
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;
using SQLite;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.WaterServices.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Data.Masterdata.WaterServices
{
    public class WaterServiceManager : BaseLocalChangesModelManager<WaterService>, IFarmContextModelManager<WaterService>
    {
        /// <summary>
        /// SelectedFarm is read from these settings on each call, so changing the selected farm
        /// affects later queries and writes without rebuilding the manager.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        private readonly FarmManager mFarmManager;

        private readonly CountryManager mCountryManager;

        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public WaterServiceManager(ISyncService dataSyncService, IDatabaseService dbService,
            FarmManager farmManager, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            // mDbService is not declared here, so it is inherited; it ends up referring to the
            // same dbService that was passed to the base constructor.
            mDbService = dbService;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            // These inherited values are fixed for this manager. ResourceType uses the same path
            // style as the veterinarians resource id.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/waterservices";
        }

        /// <summary>
        /// Each call builds a new list of new property instances, so separate callers never share
        /// property state. The reference properties get the farm or country manager, and the
        /// date-time properties get the time-zone helper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            List<IObjProperty> propertyList = new List<IObjProperty>()
            {
                new IdProperty(),
                new NameProperty(),
                new FarmIdProperty(mFarmManager),
                new StreetProperty(),
                new CityProperty(),
                new RegionProperty(),
                new PostalCodeProperty(),
                new CountryProperty(mCountryManager),
                new ContactPersonProperty(),
                new PhoneProperty(),
                new FaxProperty(),
                new EmailProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
            };
            return propertyList;
        }

        public TableQuery<WaterService> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Returns a deferred sqlite-net query; when run, it yields only rows whose FarmId
            // equals the selected farm.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            // This overload and the ones below differ from the base methods only in passing the
            // selected farm as the context argument, so callers never supply a farm themselves.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, WaterService model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<WaterService> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes matching rows from both the Db and the MergedDb connections and adds the two
            // counts; for example, 3 rows in Db and 2 in MergedDb return 5. The farm id is passed
            // in explicitly, and no MasterChangeInfo is produced because the base Delete is not
            // used.
            return writableDb.Db.Connection.Table<WaterService>().Delete(x => x.FarmId == contextId)
                   + writableDb.MergedDb.Connection.Table<WaterService>().Delete(x => x.FarmId == contextId);
        }
    }
}
