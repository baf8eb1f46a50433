/*
 * Binds the water-consumption response and request types to the layercommercial/waterconsumptions
 * path, with DailyInputGetObjsParam as the query type; behaviour is inherited from
 * BaseResourcesApi.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public class LayerCommercialWaterConsumptionApi : BaseResourcesApi<LayerCommercialWaterConsumptionResponseData, LayerCommercialWaterConsumptionRequestData, DailyInputGetObjsParam>
	{
		public override string ReqUri => "layercommercial/waterconsumptions";

        public LayerCommercialWaterConsumptionApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
