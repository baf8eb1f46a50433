/*
 * Local model manager for internet services, built on the local-changes base manager and
 * implementing the farm-context interface. It sets the plugin and resource type strings and builds
 * the property objects used to read and edit a record. Its BySelectedFarm methods wrap the base
 * Create, Update and Delete calls so that they use the farm currently selected in the application
 * settings. DeleteAllByContext removes every record of one farm from both the main and the merged
 * database connections.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.InternetServices.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Masterdata.InternetServices
{
    public class InternetServiceManager : BaseLocalChangesModelManager<InternetService>, IFarmContextModelManager<InternetService>
    {
        /// <summary>
        /// Supplies SelectedFarm, which each farm-context method reads, so results follow whichever
        /// farm is selected when the method is called.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// Handed to FarmIdProperty when the property list is built.
        /// </summary>
        private readonly FarmManager mFarmManager;

        /// <summary>
        /// Handed to CountryProperty when the property list is built.
        /// </summary>
        private readonly CountryManager mCountryManager;

        /// <summary>
        /// Shared by the created-time and modified-time properties.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public InternetServiceManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmManager farmManager,
            CountryManager countryManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            // Same resource type string that InternetServiceApiManager passes to its base class.
            ResourceType = "masterdata/internetservices";
        }

        ///<inherit/>
        public override List<IObjProperty> GetPropertyList()
        {
            // Builds new property instances on each call, so two callers never share property
            // objects; only the farm, country and time properties need the injected managers and
            // helper.
            return new List<IObjProperty>()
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
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        #region Farm Context

        public SQLite.TableQuery<InternetService> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Narrows the base query over all records to those whose FarmId equals the selected
            // farm.
            return GetAllQuery(readableDb).
                Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            // Each BySelectedFarm method forwards to the matching base overload, with the selected
            // farm passed in the farm argument.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, InternetService model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<InternetService> models)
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
            // Deletes the farm's rows from both connections and adds the two counts, e.g. 3 rows
            // in the main database and 2 in the merged one return 5; a farm with no rows returns
            // 0.
            return writableDb.Db.Connection.Table<InternetService>().
                Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<InternetService>().
                Delete(x => x.FarmId == contextId);
        }
        #endregion Farm Context
    }
}
