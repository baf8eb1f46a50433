/*
 * Binds turkey water consumption records to the path turkey/waterconsumptions with
 * DailyInputGetObjsParam filters and sets Version to 3, in line with the V3 water consumption
 * contracts its request and response implement.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    public class TurkeyBroilerWaterConsumptionApi : BaseResourcesApi<TurkeyBroilerWaterConsumptionResponseData, TurkeyBroilerWaterConsumptionRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "turkey/waterconsumptions";

        public TurkeyBroilerWaterConsumptionApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            this.Version = 3;
        }
    }
}
