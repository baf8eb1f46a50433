/*
 * Role resource access: RoleApi binds the roles path to BaseResourcesApi, and RoleGetObjsParam
 * adds an organizationId query value to the shared query fields. Clone creates a fresh
 * RoleGetObjsParam and lets FillParam copy the base fields and then OrgId into it.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Data;

using MILEZO.Shared;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Role.V1;

using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute


namespace MILEZO.MOB.Api.Roles
{
    public class RoleApi : BaseResourcesApi<RoleResponseData, RoleRequestData, RoleGetObjsParam>
    {
        public override string ReqUri { get { return "roles"; } }

        public RoleApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }

    public class RoleGetObjsParam : GetObjsParam
    {
        [HttpQueryParam("organizationId")]
        public string OrgId { get; set; }

        #region ICloneable<QueryParam> Members

        public override QueryParam Clone()
        {
            var obj = new RoleGetObjsParam();
            this.FillParam(obj);

            return obj;
        }

        #endregion

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            // A target of any other QueryParam type fails the cast and receives only the base
            // fields, never OrgId.
            var param = obj as RoleGetObjsParam;
            if (param != null)
            {
                param.OrgId = this.OrgId;
            }
        }
    }
}
