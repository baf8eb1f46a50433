/*
 * Binds the feed-consumption response and request types to the layercommercial/feedconsumptions
 * path, with DailyInputGetObjsParam as the query type; behaviour is inherited from
 * BaseResourcesApi.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public class LayerCommercialFeedConsumptionApi : BaseResourcesApi<LayerCommercialFeedConsumptionResponseData, LayerCommercialFeedConsumptionRequestData, DailyInputGetObjsParam>
	{
		public override string ReqUri => "layercommercial/feedconsumptions";

        public LayerCommercialFeedConsumptionApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
