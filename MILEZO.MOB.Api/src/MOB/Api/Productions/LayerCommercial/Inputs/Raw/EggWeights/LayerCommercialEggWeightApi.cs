/*
 * Binds the egg-weight response and request types to the layercommercial/eggweights path, with
 * DailyInputGetObjsParam as the query type; all behaviour comes from BaseResourcesApi.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public class LayerCommercialEggWeightApi : BaseResourcesApi<LayerCommercialEggWeightResponseData, LayerCommercialEggWeightRequestData, DailyInputGetObjsParam>
	{
		public override string ReqUri => "layercommercial/eggweights";

        public LayerCommercialEggWeightApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
