/*
 * Binds the dead-bird response and request types to the layercommercial/deadbirds path, with
 * DailyInputGetObjsParam as its query type, unlike the activity endpoints.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public class LayerCommercialDeadBirdApi : BaseResourcesApi<LayerCommercialDeadBirdResponseData, LayerCommercialDeadBirdRequestData, DailyInputGetObjsParam>
	{
		public override string ReqUri => "layercommercial/deadbirds";

        public LayerCommercialDeadBirdApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
