/*
 * Binds the duck vaccination resource path to the generic resource client. It pairs the
 * vaccination response and request types with the farm-object query parameter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Vaccinations
{
    public class DuckBroilerVaccinationApi : BaseResourcesApi<
        DuckBroilerVaccinationResponseData,
        DuckBroilerVaccinationRequestData,
        GetObsFarmObjsParam>
    {
        public override string ReqUri => "duck/vaccinations";

        /// <summary>
        /// Hands both services straight to the base. Unlike the dead-bird, feed, water and weight
        /// clients, it sets no Version, so the base class value applies.
        /// </summary>
        public DuckBroilerVaccinationApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
