using MILEZO.VELSANIA.Api.Param;
using MILEZO.VELSANIA.Api.Data;

using MILEZO.Shared;
using MILEZO.Shared.Core.Exceptions;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Organization.V1;

using VELSANIA.Common.Api;                                   // IApiAuthService
using VELSANIA.Common.Http;                                  // IHttpService, HttpQueryParamAttribute
using VELSANIA.Common.Utils;


namespace MILEZO.VELSANIA.Api.Organization.Organizations
{
    /// <summary>
    /// Uses the plain GetObjsParam, so organization lists have no extra filter.
    /// </summary>
    public class OrganizationApi : BaseResourcesApi<OrganizationResponseData, OrganizationRequestData, GetObjsParam>
    {
        public override string ReqUri { get { return "organizations"; } }

        public OrganizationApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }

    }
}
