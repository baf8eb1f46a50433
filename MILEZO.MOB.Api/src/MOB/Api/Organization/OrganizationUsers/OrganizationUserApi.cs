/*
 * Gives access to the organization-users resource through BaseResourcesApi on the path
 * organizations/users. It adds GetMe, which sends the caller's query values to the fixed path
 * organizations/users/me through the base ExecuteGetList. OrganizationUserGetObjsParam adds an
 * organizationId query value to the shared query fields, and its Clone and FillParam keep that
 * value when a parameter object is copied.
 */
using System.Threading;
using System.Threading.Tasks;

using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Data;

using MILEZO.Shared;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Organization.V1;
using MILEZO.Shared.Plugins.Main.Setting.V1;

using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute


namespace MILEZO.MOB.Api.Organization.OrganizationUsers
{
    public class OrganizationUserApi : BaseResourcesApi<OrganizationUserResponseData, OrganizationUserRequestData, OrganizationUserGetObjsParam>
    {
        public override string ReqUri { get { return "organizations/users"; } }

        public OrganizationUserApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {}


        public Task<ApiEventArgs<ResponseDataContainer<OrganizationUserResponseData>>>
            GetMe(GetObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            // The path is written out in full here rather than built from ReqUri, so changing
            // ReqUri does not move this call.
            return ExecuteGetList<OrganizationUserResponseData>("organizations/users/me"
                , reqParam.ToDict()
                , config
                , ct);
        }
    }

    public class OrganizationUserGetObjsParam : GetObjsParam
    {
        [HttpQueryParam("organizationId")]
        public string OrgId { get; set; }

        #region ICloneable<QueryParam> Members

        public override QueryParam Clone()
        {
            var obj = new OrganizationUserGetObjsParam();
            this.FillParam(obj);

            return obj;
        }

        #endregion

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            // The cast yields null when obj is some other QueryParam type, and then only the
            // fields copied by base.FillParam reach it.
            var param = obj as OrganizationUserGetObjsParam;
            if (param != null)
            {
                param.OrgId = this.OrgId;
            }
        }
    }

}
