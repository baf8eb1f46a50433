/*
 * Binds the egg-count response and request types to the layercommercial/eggcounts path, with
 * DailyInputGetObjsParam as the query type; behaviour is inherited from BaseResourcesApi.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public class LayerCommercialEggCountApi : BaseResourcesApi<LayerCommercialEggCountResponseData, LayerCommercialEggCountRequestData, DailyInputGetObjsParam>
	{
		public override string ReqUri => "layercommercial/eggcounts";

        public LayerCommercialEggCountApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
