/*
 * Binds the commercial-layer house-empty resource to the generic client, using the farm-object
 * query parameter, as the move-in client does.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty
{
    public class LayerCommercialHouseEmptyApi : BaseResourcesApi<
        LayerCommercialHouseEmptyResponseData,
        LayerCommercialHouseEmptyRequestData,
        GetObsFarmObjsParam>
    {
        public override string ReqUri => "layercommercial/houseempties";

        /// <summary>
        /// Sets no Version, so the base default applies, matching the V1 house-empty interfaces.
        /// </summary>
        public LayerCommercialHouseEmptyApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
