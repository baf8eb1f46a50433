/*
 * Binds the duck water-consumption resource to the generic client, using the daily-input query
 * parameter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions
{
    public class DuckBroilerWaterConsumptionApi : BaseResourcesApi<
        DuckBroilerWaterConsumptionResponseData,
        DuckBroilerWaterConsumptionRequestData,
        DailyInputGetObjsParam>
    {
        public override string ReqUri => "duck/waterconsumptions";

        public DuckBroilerWaterConsumptionApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            // Version 3 matches the V3 water-consumption interfaces used by both data types, a
            // step above the dead-bird and feed clients.
            Version = 3;
        }
    }
}
