/*
 * Fetches the current user's role permissions for one organization through PermissionApi and
 * converts each response item into a PermissionMe. The base manager receives the resource id, the
 * organization id, the request parameter, the converter and a fetch delegate, and drives the
 * request with them.
 */
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Permissions;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Permissions
{
    public class PermissionApiManager : BaseCommonApiManager<PermissionMe, PermissionResponseData>
    {
        public string ResourceId { get; }

        private readonly PermissionApi mApi;

        public PermissionApiManager(PermissionApi api, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            // This literal matches the one PermissionData.OnDataChanged switches on, so the two
            // must stay equal for permission changes to be routed there.
            ResourceId = "roles/permissions/me";

            mApi = api;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string orgId, CancellationToken ct)
        {
            PermissionGetObjsParam param = new PermissionGetObjsParam();
            param.OrgId = orgId;

            return GetUpdatedDataAction(ResourceId, orgId, param, ToModel,
                (HttpConfig config, PermissionGetObjsParam p) =>
                {
                    return mApi.Get(p, config, ct);
                });
        }

        protected PermissionMe ToModel(PermissionResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
}
