/*
 * Synchronizes roles for an organization through RoleApi and converts between API data and the
 * local Role model. The second base argument is null, and "roles" is the resource id.
 */
using MILEZO.MOB.Api.Roles;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Roles
{
    public class RoleApiManager : BaseResourceApiManager<Role, Api.Roles.RoleResponseData, Api.Roles.RoleRequestData, RoleGetObjsParam>
    {
        public RoleApiManager(RoleApi api, 
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(api, null, dbService, appSettings, dataChangedNotifier, "roles")
        {
        }

        /// <summary>
        /// Builds a parameter holding the organization id and hands the shared update flow a
        /// converter plus a fetch delegate. The delegate captures ct, so cancelling it stops the
        /// API call.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string orgId, CancellationToken ct)
        {
            var roleParam = new RoleGetObjsParam
            {
                OrgId = orgId
            };

            return GetUpdatedDataAction(ResourceId, orgId, roleParam, ToModel, (config, param) => 
            {
                return mApi.Get(param, config, ct);
            });
        }

        /// <summary>
        /// Delegates to RoleResponseDataExtensions.ToModel, which fills common fields before the
        /// role-specific ones.
        /// </summary>
        protected override Role ToModel(Api.Roles.RoleResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override Api.Roles.RoleRequestData ToApiModel(Role model)
        {
            return model.ToApiModel();
        }
    }
}
