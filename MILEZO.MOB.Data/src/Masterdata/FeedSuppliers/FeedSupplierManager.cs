/*
 * Stores, queries and deletes feed supplier records that belong to a farm, building on a base
 * manager that tracks local changes. The selected-farm methods read the current farm id from
 * application settings on every call and pass it as the context to the base Create, Update, Delete
 * and query methods. GetPropertyList assembles the editable fields of a supplier, handing the
 * farm, country, supplier, settings and time-zone dependencies to the properties that need them.
 * DeleteAllByContext clears one farm's suppliers from both the main and the merged database.
 */
using System.Collections.Generic;
using MOB.Common.DB.Attribute;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.Countries;
using SQLite;
using MILEZO.MOB.Data.Helper;
using System.Linq.Expressions;
using MILEZO.Shared.Plugins.Main.FeedSupplier;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers
{
    public class FeedSupplierManager : BaseLocalChangesModelManager<FeedSupplier>, IFarmContextModelManager<FeedSupplier>
    {
        #region Properties

        /// <summary>
        /// Source of SelectedFarm, which scopes every selected-farm call below, and of the unit
        /// settings handed to the order amount properties.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;


        private readonly FarmManager mFarmManager;
        private readonly FMSupplierManager mFMSupplierManager;
        private readonly CountryManager mCountryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        #endregion

        #region Constructor

        public FeedSupplierManager(ISyncService dataSyncService,
            IDatabaseService dbService, ApplicationSettings appSettings,
            FarmManager farmManager, FMSupplierManager fmSupplierManager,
            CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFMSupplierManager = fmSupplierManager;
            mCountryManager = countryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/feedsuppliers";
        }
        #endregion

        #region Method

        public override List<IObjProperty> GetPropertyList()
        {

            // A new list of new property instances is built on each call, so no property object is
            // shared between callers; the order amount properties get the settings to pick their
            // weight unit, and the two time properties get the farm time-zone helper.
            var list = new List<IObjProperty>
            {
                new IdProperty(),
                new NameProperty(),
                new SelfProducedProperty(),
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
                new EnableFeedOrderProperty(true),
                new FarmNumberProperty(),
                new CustomerNumberProperty(),
                new CooperativeNumberProperty(),
                new MinOrderAmountProperty(mAppSettings),
                new MaxOrderAmountProperty(mAppSettings),
                new AutoAcceptProperty(),
                new FMSupplierIdProperty(mFMSupplierManager),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
            return list;
        }

        #endregion

        #region Database

        /// <summary>
        /// Narrows the base query to rows whose FarmId equals the selected farm.
        /// </summary>
        public TableQuery<FeedSupplier> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// The three Create overloads differ only in input (a property list with an id, one model,
        /// or several models); each uses the selected farm as context.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, FeedSupplier model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<FeedSupplier> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Update and both Delete overloads likewise forward the selected farm as context to the
        /// base methods.
        /// </summary>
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


        /// <summary>
        /// Deletes directly on the table in both the main and the merged database and returns the
        /// summed row count; for example, 3 rows removed from Db and 2 from MergedDb return 5. It
        /// bypasses the base Delete, so no MasterChangeInfo is returned.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<FeedSupplier>().Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<FeedSupplier>().Delete(x => x.FarmId == contextId);
        }

        #endregion
    }
}
