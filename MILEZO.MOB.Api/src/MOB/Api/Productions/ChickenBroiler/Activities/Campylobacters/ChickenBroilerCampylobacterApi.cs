/*
 * Ties broiler campylobacter records to BaseResourcesApi with their request and response DTOs and
 * Param.GetObsFarmObjsParam as the query type; unlike the raw-input clients it assigns no Version.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Campylobacter;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters
{
    public class ChickenBroilerCampylobacterApi : BaseResourcesApi<
        ChickenBroilerCampylobacterResponseData,
        ChickenBroilerCampylobacterRequestData,
        Param.GetObsFarmObjsParam
        >
    {
        public override string ReqUri => "broiler/campylobacters";

        public ChickenBroilerCampylobacterApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
