/*
 * Binds the move-out response, request and GetObsFarmObjsParam query types to one path; all
 * behaviour comes from BaseResourcesApi, and this class adds only the path and type choices.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts
{
    public class LayerCommercialMoveOutApi : BaseResourcesApi<LayerCommercialMoveOutResponseData, LayerCommercialMoveOutRequestData, GetObsFarmObjsParam>
	{
		public override string ReqUri => "layercommercial/moveouts";

        public LayerCommercialMoveOutApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
