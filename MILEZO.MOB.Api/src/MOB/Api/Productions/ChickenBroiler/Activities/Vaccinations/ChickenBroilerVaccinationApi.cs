/*
 * Specializes BaseResourcesApi for vaccination records under broiler/vaccinations with the V1
 * vaccination contracts and GetObsFarmObjsParam. It makes no Version assignment, so the base value
 * stays in effect.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Vaccination;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations
{
    public class ChickenBroilerVaccinationApi : BaseResourcesApi<ChickenBroilerVaccinationResponseData, ChickenBroilerVaccinationRequestData, MILEZO.MOB.Api.Param.GetObsFarmObjsParam>
    {
        public override string ReqUri => "broiler/vaccinations";

        public ChickenBroilerVaccinationApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
