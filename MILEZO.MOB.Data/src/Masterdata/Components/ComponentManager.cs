/*
 * Manages locally stored feed components and scopes them to a farm. Each BySelectedFarm method
 * reads the farm currently selected in ApplicationSettings and passes it as the context id to the
 * base Create, Update or Delete. GetPropertyList builds the component's properties and hands the
 * farm, feed supplier and time-zone dependencies to the properties that need them. Two queries
 * select components by the selected farm or by feed supplier, and DeleteAllByContext clears one
 * farm from both connections of a unit of work.
 */
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using MOB.Common.DB;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Components
{
    public class ComponentManager : BaseLocalChangesModelManager<Component>, IFarmContextModelManager<Component>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        /// <summary>
        /// Used only to hand to FeedSupplierIdProperty, which takes it as its supplier model
        /// manager.
        /// </summary>
        private readonly FeedSupplierManager mFeedSupplierManager;

        public ComponentManager(ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager, FarmTimeZoneHelper farmTimeZoneHelper, FeedSupplierManager feedSupplierManager, ApplicationSettings appSettings)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mFeedSupplierManager = feedSupplierManager;

            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/components";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Ten new property instances are returned on every call, and the order here is the
            // order callers receive.
            return new List<IObjProperty>
            {
                new Property.IdProperty(),
                new Property.NameProperty(),
                new Property.CategoryProperty(),
                new Property.PercentageOfWheatProperty(),
                new Property.CoccidiostatProperty(),
                new Property.FeedSupplierIdProperty(mFeedSupplierManager),
                new Property.ProductNumberProperty(),
                new Property.FarmIdProperty(mFarmManager),
                new Property.CreatedTimeProperty(mFarmTimeZoneHelper),
                new Property.ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        public TableQuery<Component> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Filters on the farm selected when the call is made; the farm is read from settings,
            // not stored in the manager.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public TableQuery<Component> GetDataQueryByFeedSupplier(DatabaseUnitOfWork readableDb, string feedSupplierId)
        {
            // This matches on supplier only, with no farm filter, so components of any farm that
            // reference the supplier are returned.
            return GetAllQuery(readableDb)
                .Where(x => x.FeedSupplierId == feedSupplierId);
        }

        /// <summary>
        /// This Create and the Update and Delete methods below all take the selected farm as
        /// context, so they act on whichever farm is selected at the time of the call.
        /// </summary>
        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Component model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Component> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public Sync.Model.Table.MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<Sync.Model.Table.MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Adds up the rows removed from Db and MergedDb; for example, 4 matching rows in Db
            // and none in MergedDb return 4.
            return writableDb.Db.Connection.Table<Component>().Delete(x => x.FarmId == contextId) + writableDb.MergedDb.Connection.Table<Component>().Delete(x => x.FarmId == contextId);
        }
    }
}
