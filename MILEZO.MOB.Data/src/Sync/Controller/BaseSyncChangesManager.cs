/*
 * Keeps a registry of syncable resources, which subclasses fill through the Add helpers. Each
 * entry holds an id, a context type, a controller type and a null-context flag. Callers can
 * resolve a resource's controller from the SimpleInjector container, list a context type's
 * resources with their last sync ticks, or reset a resource by zeroing its stored timestamp and
 * deleting its rows. Timestamp rows are keyed by the resource id alone for null-context resources,
 * and by LastUpdateTimeHelper.GetName of context and resource otherwise.
 */
using MILEZO.MOB.Data.ChangedResources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Helper;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Sync.Controller
{
    public abstract class BaseSyncChangesManager : ISyncChangesManager
    {
        /// <summary>
        /// Used only to resolve the registered controller types into instances.
        /// </summary>
        protected Container mContainer;

        /// <summary>
        /// The subclass deletes the resource's stored rows and returns how many went. That count
        /// alone decides whether RefreshResourceData reports true.
        /// </summary>
        protected abstract int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId);
        public List<SyncResourceInfo> SyncResourceInfos { get; protected set; }

        protected BaseSyncChangesManager(Container container)
        {
            mContainer = container;
            // The registry starts empty and the Add helpers append without checking, so an id can
            // appear more than once. Each lookup by id takes the first match.
            SyncResourceInfos = new List<SyncResourceInfo>();
        }

        public List<string> GetSupportedResourceIds()
        {
            // Distinct collapses an id that was registered more than once, for example under two
            // context types.
            List<string> ids = SyncResourceInfos.Select(i => i.Id)
                .Distinct().ToList();
            return ids;
        }

        /// <summary>
        /// Delete all data about the resource
        /// </summary>
        /// <param name="writableDb"></param>
        /// <param name="contextId"></param>
        /// <param name="resourceId"></param>
        /// <returns></returns>
        public virtual bool RefreshResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            // For an unregistered resource id nothing is reset or deleted, and the method returns
            // false.
            SyncResourceInfo resourceInfo = SyncResourceInfos.FirstOrDefault(i => i.Id == resourceId);
            int deletedCount = 0;
            if (resourceInfo != null)
            {
                // The timestamp is zeroed, which matches what reads return for a missing row, so
                // the next pull treats the resource as never synced.
                RemoveLastUpdateTime(writableDb, contextId, resourceId, resourceInfo);
                deletedCount = DeleteResourceData(writableDb, contextId, resourceId);
            }

            // The result ignores the timestamp reset: it is true only when at least one row was
            // deleted.
            return deletedCount > 0;
        }

        protected virtual void RemoveLastUpdateTime(DatabaseUnitOfWork writableDb,
          string contextId, string resourceId, SyncResourceInfo resourceInfo)
        {
            // Example: resource "Crops" with context "c1" uses key "Crops_c1", while a
            // null-context resource always uses "Crops".
            string lastUpdateName = resourceId;
            if (!resourceInfo.IsNullContextId)
            {
                lastUpdateName = LastUpdateTimeHelper.GetName(contextId, resourceId);
            }

            LastUpdateTimestamp lastUpdateTick = writableDb.Db.Connection.Find<LastUpdateTimestamp>(lastUpdateName);
            // A missing row is not created, and an existing row is kept with zero ticks rather
            // than removed.
            if (lastUpdateTick != null)
            {
                lastUpdateTick.LastUpdateTicks = 0;
                writableDb.Db.Connection.Update(lastUpdateTick);
            }
        }

        public virtual List<IObjProperty> GetDetailSyncLogProperty(DatabaseUnitOfWork readableDb, MasterChangeInfo changesInfo)
        {
            // This returns null when the resource type is unregistered or the resolved object is
            // not a sync controller.
            var controller = GetSyncController(changesInfo.ResourceType);
            if (controller != null)
            {
                return controller.GetPropertyWithChangedData(readableDb, changesInfo);
            }

            return null;
        }

        public List<ChangedResourceItem> GetChangedResourceItemByContext(DatabaseUnitOfWork readableDb,
            ResourceContextType contextType, string contextId)
        {
            var items = new List<ChangedResourceItem>();

            // Only resources of the requested context type are listed, in registration order.
            foreach (var info in SyncResourceInfos.Where(i => i.ContextType == contextType))
            {
                long ticks = 0;
                // A null-context resource reports a null context id; the parameter stays as given
                // for the items after it.
                var itemContextId = info.IsNullContextId ? null : contextId;

                var resourceId = info.Id;
                var timestampKey = resourceId;
                if (!info.IsNullContextId)
                {
                    timestampKey = LastUpdateTimeHelper.GetName(contextId, resourceId);
                }

                LastUpdateTimestamp lastUpdateTickInfo = readableDb.Db.Connection.Find<LastUpdateTimestamp>(timestampKey);
                // A resource with no timestamp row is reported with 0 ticks.
                ticks = lastUpdateTickInfo == null ? 0 : lastUpdateTickInfo.LastUpdateTicks;

                var changedRes = new ChangedResourceItem(itemContextId, resourceId, ticks);

                items.Add(changedRes);
            }

            return items;
        }

        public ISyncChangesController GetSyncController(string resourceId)
        {
            ISyncChangesController controller = null;
            var resInfo = SyncResourceInfos.FirstOrDefault(i => i.Id == resourceId);
            if (resInfo != null)
            {
                // The container is asked again on every call. The as cast yields null when the
                // resolved object is not an ISyncChangesController.
                controller = mContainer.GetInstance(resInfo.ControllerType) as ISyncChangesController;
                if (controller != null)
                {
                    // ResourceId is written on whatever instance the container returns, so it
                    // carries the id of the latest lookup.
                    controller.ResourceId = resourceId;
                }
            }

            return controller;
        }

        protected void AddResource(string id, Type controllerType)
        {
            // Plain resources get context type None and never the null-context flag, so their
            // timestamp key always goes through GetName.
            SyncResourceInfos.Add(new SyncResourceInfo(id, ResourceContextType.None, controllerType));
        }

        protected void AddUserResource(string id, Type controllerType, bool isNullContextId = false)
        {
            SyncResourceInfos.Add(new SyncResourceInfo(id, ResourceContextType.User, controllerType, isNullContextId));
        }

        protected void AddOrgResource(string id, Type controllerType, bool isNullContextId = false)
        {
            SyncResourceInfos.Add(new SyncResourceInfo(id, ResourceContextType.Organization, controllerType, isNullContextId));
        }

        protected void AddGlobalFarmResource(string id, Type controllerType, bool isNullContextId = false)
        {
            SyncResourceInfos.Add(new SyncResourceInfo(id, ResourceContextType.GlobalFarm, controllerType, isNullContextId));
        }

        protected void AddFarmResource(string id, Type controllerType, bool isNullContextId = false)
        {
            SyncResourceInfos.Add(new SyncResourceInfo(id, ResourceContextType.Farm, controllerType, isNullContextId));
        }
    }
}
