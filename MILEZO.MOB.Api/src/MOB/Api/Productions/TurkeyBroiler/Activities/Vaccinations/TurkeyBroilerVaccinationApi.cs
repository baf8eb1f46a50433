/*
 * Binds the turkey vaccination resources to the path turkey/vaccinations with GetObsFarmObjsParam
 * as query type; it sets no Version, so whatever BaseResourcesApi holds applies.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations
{
    public class TurkeyBroilerVaccinationApi : BaseResourcesApi<TurkeyBroilerVaccinationResponseData, TurkeyBroilerVaccinationRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/vaccinations";

        public TurkeyBroilerVaccinationApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
