/*
 * Builds the list of changed-resource items to send for a farm and posts it through the API
 * manager. The items come from each registered plugin's sync manager, queried per context: user,
 * organization, global farm and farm. The first three contexts are added only when the requested
 * farm is the one currently selected in settings. Plugins must be assigned before GetRequestParam
 * can return anything; while it is null, every list is empty.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync.Controller;
using System.Threading.Tasks;
using System.Threading;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.MOB.Common;

namespace MILEZO.MOB.Data.ChangedResources
{
    public class ChangedResourceController
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly ChangedResourceApiManager mApiManager;

        /// <summary>
        /// Set by the caller after construction. A null list, or a plugin with no sync manager,
        /// adds nothing.
        /// </summary>
        public List<ISyncChangesProvider> Plugins { get; set; }

        public ChangedResourceController(ApplicationSettings appSettings, ChangedResourceApiManager apiManager)
        {
            mAppSettings = appSettings;
            mApiManager = apiManager;
        }

        public Task<MilezoEventArgs<List<ChangedResourceItem>>> GetUpdatedResources(List<ChangedResourceItem> param, CancellationToken ct)
        {
            return mApiManager.Post(param, ct);
        }

        public List<ChangedResourceItem> GetRequestParam(DatabaseUnitOfWork readableDb, string farmId)
        {
            var reqData = new List<ChangedResourceItem>();
            // For example, with farm A selected, asking for A gives user, organization, global and
            // A items, while asking for B gives only B's items.
            if (farmId == mAppSettings.SelectedFarm)
            {
                reqData.AddRange(GetUserContextRequestData(readableDb, mAppSettings.UserId));
                reqData.AddRange(GetOrgContextRequestData(readableDb, mAppSettings.SelectedOrganization));
                reqData.AddRange(GetGlobalFarmContextRequestData(readableDb));
            }
            reqData.AddRange(GetFarmContextRequestData(readableDb, farmId));
            return reqData;
        }

        private List<ChangedResourceItem> GetUserContextRequestData(DatabaseUnitOfWork readableDb, string userId)
        {
            return GetRequestData(readableDb, ResourceContextType.User, userId);
        }

        private List<ChangedResourceItem> GetOrgContextRequestData(DatabaseUnitOfWork readableDb, string orgId)
        {
            // A null, empty or Guid.Empty id yields an empty list, so no organization context is
            // queried.
            if (string.IsNullOrEmpty(orgId) || orgId == Guid.Empty.ToString())
                return new List<ChangedResourceItem>();

            return GetRequestData(readableDb, ResourceContextType.Organization, orgId);
        }

        private List<ChangedResourceItem> GetGlobalFarmContextRequestData(DatabaseUnitOfWork readableDb)
        {
            // Uses the fixed global farm id from AppConstants as the context id.
            return GetRequestData(readableDb, ResourceContextType.GlobalFarm, AppConstants.GLOBAL_FARM_GUID);
        }

        private List<ChangedResourceItem> GetFarmContextRequestData(DatabaseUnitOfWork readableDb, string farmId)
        {
            if (string.IsNullOrEmpty(farmId) || farmId == Guid.Empty.ToString())
                return new List<ChangedResourceItem>();

            return GetRequestData(readableDb, ResourceContextType.Farm, farmId);
        }

        private List<ChangedResourceItem> GetRequestData(DatabaseUnitOfWork readableDb, ResourceContextType contextType, string contextId)
        {
            var retVal = new List<ChangedResourceItem>();
            if (Plugins != null)
            {
                foreach (var plugin in Plugins)
                {
                    // Items from all plugins are joined in plugin order, with no de-duplication.
                    var items = plugin.SyncManager?.GetChangedResourceItemByContext(readableDb, contextType, contextId);
                    if (items != null)
                        retVal.AddRange(items);
                }
            }
            return retVal;
        }
    }
}
