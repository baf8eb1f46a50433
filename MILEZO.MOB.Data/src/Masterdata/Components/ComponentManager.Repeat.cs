/*
 * Manages locally stored Component records, scoped to a farm. Each BySelectedFarm method reads
 * SelectedFarm from ApplicationSettings at call time and passes it as the farm argument to the
 * matching Create, Update or Delete of the base manager, so callers never supply a farm id.
 * GetPropertyList describes the record's fields and injects the farm, feed supplier and time zone
 * helpers into the properties that resolve references or format times. DeleteAllByContext clears
 * one farm's components from both the Db and MergedDb connections of a unit of work.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Components.Property;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Masterdata.Components
{
    public class ComponentManager : BaseLocalChangesModelManager<Component>, IFarmContextModelManager<Component>
    {
        /// <summary>
        /// Source of SelectedFarm for every farm-scoped query and change.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        private readonly FarmManager mFarmManager;

        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Passed to FeedSupplierIdProperty so it can resolve feed supplier references.
        /// </summary>
        private readonly FeedSupplierManager mFeedSupplierManager;

        public ComponentManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmManager farmManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings,
            FeedSupplierManager feedSupplierManager) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;

            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            mFeedSupplierManager = feedSupplierManager;

            // Plugin and UI plugin share the "MasterDataCore" name. The resource type comes from
            // the shared Components constant.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = ResourceTypes.Masterdata.Components;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A fresh set of property objects is built on every call, so callers never share
            // instances. The list order is the order given here.
            var list = new List<IObjProperty>
            {
                new IdProperty(),
                new NameProperty(),
                new FarmIdProperty(mFarmManager),
                new CategoryProperty(),
                new PercentageOfWheatProperty(),
                new CoccidiostatProperty(),
                new FeedSupplierIdProperty(mFeedSupplierManager),
                new ProductNumberProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };

            return list;
        }

        public TableQuery<Component> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Keeps only rows whose FarmId equals the farm selected at the moment of the call.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            // Each overload forwards to the base method with SelectedFarm as the farm id, so a
            // change of selection affects the very next call.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Component model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Component> models)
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
            // Removes the farm's rows from Db and then from MergedDb and returns the sum of both
            // counts. For example, 3 rows in Db plus 2 in MergedDb returns 5. With no matching
            // rows anywhere, it returns 0.
            var db = writableDb.Db.Connection;

            var deletedCount = db.Table<Component>().Delete(x => x.FarmId == contextId);

            var mergedDb = writableDb.MergedDb.Connection;

            deletedCount += mergedDb.Table<Component>().Delete(x => x.FarmId == contextId);

            return deletedCount;
        }
    }
}
