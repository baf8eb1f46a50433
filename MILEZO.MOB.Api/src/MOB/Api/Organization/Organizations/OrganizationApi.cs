/*
 * Binds the organizations path to BaseResourcesApi with the organization request and response
 * types and the plain GetObjsParam. All request behavior comes from the base class, and only the
 * path and data types are set here.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Data;

using MILEZO.Shared;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Organization.V1;

using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute


namespace MILEZO.MOB.Api.Organization.Organizations
{
    public class OrganizationApi : BaseResourcesApi<OrganizationResponseData, OrganizationRequestData, GetObjsParam>
    {
        public override string ReqUri { get { return "organizations"; } }

        public OrganizationApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }

    }
}
