/*
 * Keeps local supplier records and scopes reads and writes to the farm chosen in the application
 * settings. The *BySelectedFarm methods pass that farm as the context id into the base Create,
 * Update and Delete, which record MasterChangeInfo for sync. GetPropertyList gives the generic
 * property editors one descriptor per field. DeleteAllByContext clears one farm's suppliers from
 * both the local and the merged connection, for example when a farm's data is dropped.
 */
using System.Collections.Generic;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Suppliers.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Plugins.Main.Supplier;
using MOB.Common.DB;
using SQLite;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Suppliers
{
    public class SupplierManager : BaseLocalChangesModelManager<Supplier>, IFarmContextModelManager<Supplier>
    {
        /// <summary>
        /// Read on each call for SelectedFarm, so changing the selected farm takes effect without
        /// recreating the manager.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly CountryManager mCountryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Also used by BaseSupplierProperty and SupplierApiManager, so all of them refer to the
        /// same resource.
        /// </summary>
        public const string RESOURCE_ID = "masterdata/suppliers";

        public SupplierManager(ISyncService dataSyncService, IDatabaseService dbService, 
            FarmManager farmManager, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // These identify the plugin and resource in sync records; ResourceType must match
            // RESOURCE_ID for supplier changes to be routed together.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = RESOURCE_ID;
        }

        /// <summary>
        /// A new list with new instances on every call, so callers may fill the properties for one
        /// object without sharing state; the farm, country and time-zone helpers let those
        /// properties resolve references and local times.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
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

        /// <summary>
        /// Returns the query unexecuted, so callers can add ordering or paging before it runs; only
        /// rows whose FarmId equals the selected farm match.
        /// </summary>
        public TableQuery<Supplier> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// With no farm selected, the selected-farm value is passed on to Create unchanged as the
        /// context id.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Supplier model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Supplier> models)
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

        /// <summary>
        /// The list overload returns one change entry per delete, unlike the single-id overload.
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes matching rows in both connections and returns the sum of their counts; for
        /// example 3 rows in Db and 2 in MergedDb give 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<Supplier>()
                       .Delete(x => x.FarmId == contextId)
                   + writableDb.MergedDb.Connection.Table<Supplier>()
                       .Delete(x => x.FarmId == contextId);
        }
    }
}
