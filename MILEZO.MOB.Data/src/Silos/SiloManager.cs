/*
 * Manages silos stored locally by farm and replaces each silo's component with the component of
 * its most recent feed delivery. When the base class merges local changes into silos, the
 * overrides here then call UpdateComponentFromFeedDelivery. That method rebuilds the current set
 * of feed deliveries from the stored table plus change-log entries and picks the latest per silo
 * by ActivityTick. The create, update and delete wrappers pass either an explicit farm id or the
 * farm selected in the application settings to the base methods. SiloObjectInfoExtensions marks
 * silo capacity as required.
 */
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Sync.Helper;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Silos
{
    public class SiloManager : BaseLocalChangesModelManager<Silo>, IFarmContextModelManager<Silo>
    {
        #region Private Members

        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly ComponentManager mComponentManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        #endregion


        #region Constructors

        public SiloManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmManager farmManager,
            ComponentManager componentManager,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            this.mDbService = dbService;
            this.mAppSettings = appSettings;
            this.mFarmManager = farmManager;
            this.mComponentManager = componentManager;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;

            // The plugin name "SiloCore" also identifies the feed-delivery change-log entries read
            // further down.
            PluginType = "SiloCore";
            UiPluginType = "SiloCore";
            ResourceType = "silos";
        }
        #endregion
        /// <summary>
        /// A new list of property handlers is built on each call. The settings, farm manager,
        /// component manager and time-zone helper are passed only to the handlers that take them.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>()
            {
                new Property.IdProperty(),
                new NameProperty(),
                new FarmIdProperty(mFarmManager),
                new CapacityProperty(this.mAppSettings),
                new FillLevelProperty(this.mAppSettings),
                new SiloComponentProperty(this.mComponentManager),
                new WarningAmountProperty(this.mAppSettings),
                new PriorityProperty(),
                new LastFeedDeliveryProperty(this.mFarmTimeZoneHelper),
                new FeedUnloadTodayProperty(this.mAppSettings),
                new EmptyForecastProperty(this.mFarmTimeZoneHelper),
                new Property.CreatedTimeProperty(this.mFarmTimeZoneHelper),
                new Property.ModifiedTimeProperty(this.mFarmTimeZoneHelper)
            };
        }

        /// <summary>
        /// Returns a query over the selected farm's silos, ordered by Priority from lowest to
        /// highest.
        /// </summary>
        public TableQuery<Silo> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm)
                .OrderBy(x => x.Priority);
        }


        #region Override Methods

        protected override void MergeAllLocalChanges(
            DatabaseUnitOfWork readableDb,
            List<Silo> models,
            string contextId = null)
        {
            // The base merge runs first, so the feed-delivery component is applied on top of the
            // silos' merged local changes and overrides their ComponentId.
            base.MergeAllLocalChanges(readableDb, models, contextId);
            UpdateComponentFromFeedDelivery(readableDb, models, contextId);
        }

        protected override void MergeLocalChanges(DatabaseUnitOfWork readableDb, string id, ref Silo model)
        {
            base.MergeLocalChanges(readableDb, id, ref model);
            // Unlike the list overload, this passes no context id, so feed deliveries of every
            // farm are read for a single silo.
            UpdateComponentFromFeedDelivery(readableDb, model);
        }

        /// <summary>
        /// The ByFarm methods pass the given farm id straight to the base create, update or delete
        /// method and return its change record.
        /// </summary>
        public MasterChangeInfo CreateDataByFarm(
            DatabaseUnitOfWork writableDb,
            string farmId,
            string objId,
            List<IObjProperty> propertyList)
        {
            return Create(writableDb, farmId, objId, propertyList);
        }

        public MasterChangeInfo CreateDataByFarm(
            DatabaseUnitOfWork writableDb, string farmId, Silo model)
        {
            return Create(writableDb, farmId, model);
        }

        public MasterChangeInfo CreateDatasByFarm(
            DatabaseUnitOfWork writableDb, string farmId, List<Silo> models)
        {
            return Create(writableDb, farmId, models);
        }

        public MasterChangeInfo UpdateDataByFarm(
            DatabaseUnitOfWork writableDb,
            string farmId,
            string objId,
            List<IObjProperty> propertyList)
        {
            MasterChangeInfo changeInfo = Update(writableDb, farmId, objId, propertyList);
            return changeInfo;
        }

        public MasterChangeInfo DeleteDataByFarm(DatabaseUnitOfWork writableDb, string farmId, string objId)
        {
            return Delete(writableDb, farmId, objId);
        }
        #endregion

        #region Custom Methods

        /// <summary>
        /// Sets ComponentId from the silo's newest feed delivery. If the silo has no remaining
        /// delivery but one of its deliveries was deleted, ComponentId is cleared to an empty
        /// string. Otherwise ComponentId is left as it was. A null obj is returned unchanged.
        /// </summary>
        private Silo UpdateComponentFromFeedDelivery(DatabaseUnitOfWork readableDb, Silo obj)
        {
            if (obj != null)
            {
                // GetAllLatestFeedDelivery fills this list from Delete entries in the change log.
                List<SiloFeedDelivery> deletedAct = new List<SiloFeedDelivery>();
                Dictionary<string, SiloFeedDelivery> dict =
                    GetAllLatestFeedDelivery(readableDb, ref deletedAct);
                if (dict.ContainsKey(obj.Id))
                {
                    obj.ComponentId = dict[obj.Id].ComponentId;
                }
                else if (deletedAct.Find(p => p.SiloId == obj.Id) != null)
                {
                    obj.ComponentId = string.Empty;
                }
            }
            return obj;
        }

        /// <summary>
        /// Applies the same rule as the single-silo overload, but the feed-delivery lookup runs
        /// only once for the whole list and is limited to contextId when one is given. Null entries
        /// are skipped, and the same list instance is returned with its silos modified in place.
        /// </summary>
        private List<Silo> UpdateComponentFromFeedDelivery(
            DatabaseUnitOfWork readableDb, List<Silo> objs, string contextId)
        {
            List<SiloFeedDelivery> deletedAct = new List<SiloFeedDelivery>();
            Dictionary<string, SiloFeedDelivery> dict =
                GetAllLatestFeedDelivery(readableDb, ref deletedAct, contextId);
            foreach (Silo obj in objs)
            {
                if (obj != null)
                {
                    if (dict.ContainsKey(obj.Id))
                    {
                        obj.ComponentId = dict[obj.Id].ComponentId;
                    }
                    else if (deletedAct.Find(p => p.SiloId == obj.Id) != null)
                    {
                        obj.ComponentId = string.Empty;
                    }
                }
            }
            return objs;
        }

        /// <summary>
        /// Maps each silo id to its feed delivery with the highest ActivityTick after the change
        /// log has been replayed. Example: A (silo S1, tick 5) and B (S1, tick 9) give S1 → B. A
        /// null or empty contextId reads all farms; otherwise only that farm is read.
        /// </summary>
        private Dictionary<string, SiloFeedDelivery> GetAllLatestFeedDelivery(
            DatabaseUnitOfWork readableDb,
            ref List<SiloFeedDelivery> deletedAct,
            string contextId = null)
        {
            Dictionary<string, SiloFeedDelivery> detailDict = new Dictionary<string, SiloFeedDelivery>();
            List<SiloFeedDelivery> actList = new List<SiloFeedDelivery>();
            if (string.IsNullOrEmpty(contextId))
            {
                actList = GetAllFeedDeliveryFromChangeLog(readableDb, ref deletedAct);
            }
            else
            {
                actList = GetAllFeedDeliveryFromChangeLog(readableDb, contextId, ref deletedAct);
            }

            if (actList != null)
            {
                // Each distinct silo id is visited once, so the Add below never meets a duplicate
                // key.
                List<string> siloIdList = actList.Select(p => p.SiloId).Distinct().ToList();
                foreach (string siloId in siloIdList)
                {
                    // OrderByDescending is stable, so on equal ticks the delivery that appears
                    // earlier in actList is chosen.
                    SiloFeedDelivery maxAct = actList
                        .Where(p => p.SiloId == siloId).ToList()
                        .OrderByDescending(p => p.ActivityTick).ToList()
                        .FirstOrDefault();
                    if (maxAct != null)
                    {
                        detailDict.Add(siloId, maxAct);
                    }
                }
            }

            return detailDict;
        }

        /// <summary>
        /// Starts from every stored feed-delivery row and replays the "silos/feeddeliveries"
        /// change-log entries with success, pending or failed status, in the order the query
        /// returns them. Deleted deliveries are also collected into the caller's list.
        /// </summary>
        private List<SiloFeedDelivery> GetAllFeedDeliveryFromChangeLog(
            DatabaseUnitOfWork readableDb, ref List<SiloFeedDelivery> deletedFeedDeliveryActList)
        {
            List<SiloFeedDelivery> feedDeliveryActList = readableDb.Db.Connection.Table<SiloFeedDelivery>().ToList();

            // The statuses are passed as decimal strings of their enum integer values for building
            // the query text.
            var statusNumList = new string[] { ((int)ChangesStatus.Success).ToString(), ((int)ChangesStatus.Pending).ToString(), ((int)ChangesStatus.Failed).ToString() };
            string query = MasterChangeInfo.GetQueryForTypeWithStatus(
                "SiloCore", "silos/feeddeliveries", statusNumList);
            List<MasterChangeInfo> changeInfoList = readableDb.Db.Connection.Query<MasterChangeInfo>(query);
            foreach (MasterChangeInfo changeInfo in changeInfoList)
            {
                // Loads the property values recorded for this change entry, which costs one query
                // per entry.
                List<DetailChangeInfo> changePropertyList =
                    readableDb.Db.Connection.Table<DetailChangeInfo>().Where(x => x.ChangeId == changeInfo.Id).ToList();
                string objId = changeInfo.ObjectId;
                switch ((ChangesSubType)changeInfo.SubType)
                {
                    case ChangesSubType.Create:
                        // A Create entry adds a new object built from its recorded properties and
                        // takes its Id from the change entry's ObjectId.
                        SiloFeedDelivery actObject = CreateFeedDeliveryObject(changePropertyList);
                        actObject.Id = objId;
                        feedDeliveryActList.Add(actObject);
                        break;
                    case ChangesSubType.Update:
                        // An Update entry changes only an object already in the list, so an update
                        // for an id not yet seen is ignored.
                        SiloFeedDelivery updatedAct = feedDeliveryActList.Find(o => o.Id == objId);
                        if (updatedAct != null)
                        {
                            UpdateFeedDeliveryObject(changePropertyList, ref updatedAct);
                        }
                        break;
                    case ChangesSubType.Delete:
                        // The deleted object is kept so callers can clear a silo's component once
                        // its deliveries are gone. Every entry with that id is then removed from
                        // the list.
                        SiloFeedDelivery deletedAct = feedDeliveryActList.Find(p => p.Id == objId);
                        if (deletedAct != null)
                        {
                            deletedFeedDeliveryActList.Add(deletedAct);
                        }
                        feedDeliveryActList.RemoveAll(o => o.Id == objId);
                        break;
                }
            }
            return feedDeliveryActList;
        }


        /// <summary>
        /// Builds a feed delivery from a Create entry. SiloId, ComponentId and the tick are set
        /// only when all three values are recorded; otherwise the object stays empty, and the
        /// caller still adds it with its Id.
        /// </summary>
        private SiloFeedDelivery CreateFeedDeliveryObject(List<DetailChangeInfo> changePropertyList)
        {
            SiloFeedDelivery newObj = new SiloFeedDelivery();

            DetailChangeInfo siloIdChange =
                changePropertyList.Find(p => p.PropertyId == SiloIdProperty.METADATA_ID);
            DetailChangeInfo componentIdChange =
                changePropertyList.Find(p => p.PropertyId == ComponentIdProperty.METADATA_ID);
            DetailChangeInfo activityTickChange =
                changePropertyList.Find(p => p.PropertyId == ActivityTickProperty.METADATA_ID);
            if (siloIdChange != null && componentIdChange != null && activityTickChange != null)
            {
                newObj.SiloId = siloIdChange.Value;
                newObj.ComponentId = componentIdChange.Value;

                // The tick is assigned through an ActivityTickProperty bound to newObj with the
                // farm time-zone helper, instead of being set directly on the object.
                ActivityTickProperty activityTickProperty = new ActivityTickProperty(mFarmTimeZoneHelper);
                activityTickProperty.Obj = newObj;
                activityTickProperty.Value = activityTickChange.Value;
            }
            return newObj;
        }

        /// <summary>
        /// Only SiloId and ComponentId are read from an Update entry. Each one is applied only when
        /// it is present, and other recorded properties leave the object as it is.
        /// </summary>
        private void UpdateFeedDeliveryObject(List<DetailChangeInfo> changePropertyList,
            ref SiloFeedDelivery obj)
        {
            DetailChangeInfo siloIdChange =
                changePropertyList.Find(p => p.PropertyId == SiloIdProperty.METADATA_ID);
            if (siloIdChange != null)
            {
                obj.SiloId = siloIdChange.Value;
            }
            DetailChangeInfo componentIdChange =
                changePropertyList.Find(p => p.PropertyId == ComponentIdProperty.METADATA_ID);
            if (componentIdChange != null)
            {
                obj.ComponentId = componentIdChange.Value;
            }
        }


        /// <summary>
        /// Replays the change log the same way as the overload above, but both the stored rows and
        /// the change-log query are limited to the farm given by contextId.
        /// </summary>
        private List<SiloFeedDelivery> GetAllFeedDeliveryFromChangeLog(
            DatabaseUnitOfWork readableDb,
            string contextId,
            ref List<SiloFeedDelivery> deletedFeedDeliveryActList)
        {
            List<SiloFeedDelivery> feedDeliveryActList =
                readableDb.Db.Connection.Table<SiloFeedDelivery>()
                .Where(x => x.FarmId == contextId).ToList();

            var statusNumList = new string[] { ((int)ChangesStatus.Success).ToString(), ((int)ChangesStatus.Pending).ToString(), ((int)ChangesStatus.Failed).ToString() };
            string query = MasterChangeInfo.GetQueryForTypeWithStatusByContext(
                "SiloCore", "silos/feeddeliveries", contextId, statusNumList);

            List<MasterChangeInfo> changeInfoList = readableDb.Db.Connection.Query<MasterChangeInfo>(query);
            foreach (MasterChangeInfo changeInfo in changeInfoList)
            {
                List<DetailChangeInfo> changePropertyList =
                    readableDb.Db.Connection.Table<DetailChangeInfo>().Where(x => x.ChangeId == changeInfo.Id).ToList();
                string objId = changeInfo.ObjectId;
                switch ((ChangesSubType)changeInfo.SubType)
                {
                    case ChangesSubType.Create:
                        SiloFeedDelivery actObject = CreateFeedDeliveryObject(changePropertyList);
                        actObject.Id = objId;
                        feedDeliveryActList.Add(actObject);
                        break;
                    case ChangesSubType.Update:
                        SiloFeedDelivery updatedAct = feedDeliveryActList.Find(o => o.Id == objId);
                        if (updatedAct != null)
                        {
                            UpdateFeedDeliveryObject(changePropertyList, ref updatedAct);
                        }
                        break;
                    case ChangesSubType.Delete:
                        SiloFeedDelivery deletedAct = feedDeliveryActList.Find(p => p.Id == objId);
                        if (deletedAct != null)
                        {
                            deletedFeedDeliveryActList.Add(deletedAct);
                        }
                        feedDeliveryActList.RemoveAll(o => o.Id == objId);
                        break;
                }
            }
            return feedDeliveryActList;
        }
        #endregion



        #region SEPARATE

        /// <summary>
        /// The SEPARATE methods call the same base methods as the ByFarm ones, using
        /// mAppSettings.SelectedFarm as read at call time for the farm id. They are virtual so
        /// subclasses can replace them.
        /// </summary>
        public virtual MasterChangeInfo CreateBySelectedFarm(
            DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Silo model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Silo> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public virtual MasterChangeInfo UpdateBySelectedFarm(
            DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public virtual MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// The list overload returns the base's list of change records for the given ids.
        /// </summary>
        public virtual List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        #endregion

        /// <summary>
        /// Deletes the farm's silos from both the main and the merged database, calling
        /// Table.Delete directly instead of the Delete methods above. It returns the total row
        /// count; for example, 3 rows in Db and 2 in MergedDb give 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            int row = writableDb.Db.Connection.Table<Silo>()
                .Delete(x => x.FarmId == contextId);
            row += writableDb.MergedDb.Connection.Table<Silo>()
                .Delete(x => x.FarmId == contextId);

            return row;
        }
    }

    /// <summary>
    /// Silo metadata that reports Capacity as required: each read takes base.Capacity, sets
    /// Required to true and returns it.
    /// </summary>
    public class SiloObjectInfoExtensions : MILEZO.Shared.Plugins.Main.Silo.SiloObjectInfo
    {
        public override NumericPropMetadata Capacity
        {
            get
            {
                var property = base.Capacity;
                property.Required = true;
                return property;
            }
        }
    }
}
