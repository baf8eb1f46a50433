/*
 * Manages locally stored service providers scoped to a farm. Most operations read the currently
 * selected farm from ApplicationSettings and forward it to the generic create, update and delete
 * methods of the base, which also receives the sync service. GetPropertyList supplies the field
 * set for one record. DeleteAllByContext clears every provider of a farm from both the main and
 * the merged database. The selected farm is read on each call, so changing it in settings
 * redirects later calls without rebuilding this manager.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.ServiceProviders.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders
{
    public class ServiceProviderManager : BaseLocalChangesModelManager<ServiceProvider>, IFarmContextModelManager<ServiceProvider>
    {
        /// <summary>
        /// Source of SelectedFarm, which is read on every call rather than cached.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly CountryManager mCountryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public ServiceProviderManager(ISyncService dataSyncService,
            IDatabaseService dbService, FarmManager farmManager, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            // The resource type string matches the one the API manager and the base property use
            // for this resource.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/serviceproviders";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Builds new property instances on every call, so each caller gets objects of its own.
            // The farm, country and time properties receive the manager or helper they need.
            return new List<IObjProperty>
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

        #region RetrieveQueries

        public TableQuery<ServiceProvider> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The filter reads SelectedFarm when the query runs, not when this method returns.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        #endregion

        #region Data manipulation

        /// <summary>
        /// Create serviceProvider with the given objId and propertyList
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // Whatever SelectedFarm holds is passed on unchanged; no check is made here.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }
        
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, ServiceProvider model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }
        
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<ServiceProvider> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Update serviceProvider with the given objId and propertyList
        /// </summary>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Deletes a serviceProvider.
        /// </summary>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// Deletes all ServiceProviders from the List. 
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb,
            List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }
        
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes matching rows from both connections and returns the combined count; for
            // example, 3 rows in Db plus 2 in MergedDb return 5. Rows are removed directly through
            // the tables, not through Delete.
            return writableDb.Db.Connection.Table<ServiceProvider>().Delete(x => x.FarmId == contextId) +
                   writableDb.MergedDb.Connection.Table<ServiceProvider>().Delete(x => x.FarmId == contextId);
        }

        #endregion
    }
}
