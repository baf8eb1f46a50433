/*
 * Binds the commercial-layer move-in resource to the generic client, using the farm-object query
 * parameter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns
{
    public class LayerCommercialMoveInApi : BaseResourcesApi<
        LayerCommercialMoveInResponseData,
        LayerCommercialMoveInRequestData,
        GetObsFarmObjsParam>
    {
        public override string ReqUri => "layercommercial/moveins";

        /// <summary>
        /// Sets no Version, so the base default applies, in line with the V1 move-in interfaces.
        /// </summary>
        public LayerCommercialMoveInApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
