/*
 * Reads the permissions of the current caller. PermissionApi derives from BaseMilezoApi rather
 * than BaseResourcesApi and offers a single list read on roles/permissions/me.
 * PermissionGetObjsParam adds organizationId and farmId query values, and its Clone and FillParam
 * carry these into copies along with the base query fields.
 */
using System.Threading;
using System.Threading.Tasks;

using MILEZO.Shared;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Data;

using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Permission;                       // AccessLevel
using MILEZO.Shared.Plugins.Main.Role.V1;

using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute


namespace MILEZO.MOB.Api.Permissions
{
    public class PermissionApi : BaseMilezoApi
    {
        public override string ReqUri { get { return "roles/permissions/me"; } }

        public PermissionApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<ResponseDataContainer<PermissionResponseData>>>
            Get(PermissionGetObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            // Unlike OrganizationUserApi.GetMe, no path argument is passed, so the URI used
            // depends on this ExecuteGetList overload. The query values come from
            // reqParam.ToDict(), so a null reqParam throws here.
            return ExecuteGetList<PermissionResponseData >(reqParam.ToDict(), config, ct);
        }
    }

    public class PermissionGetObjsParam : GetObjsParam
    {
        [HttpQueryParam("organizationId")]
        public string OrgId { get; set; }

        [HttpQueryParam("farmId")]
        public string FarmId { get; set; }

        #region ICloneable<QueryParam> Members

        public override QueryParam Clone()
        {
            var obj = new PermissionGetObjsParam();
            this.FillParam(obj);
            return obj;
        }

        #endregion

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            // Both fields are copied only when the target is a PermissionGetObjsParam; for any
            // other type the cast gives null.
            var param = obj as PermissionGetObjsParam;
            if (param != null)
            {
                param.OrgId = OrgId;
                param.FarmId = FarmId;
            }
        }
    }
}
