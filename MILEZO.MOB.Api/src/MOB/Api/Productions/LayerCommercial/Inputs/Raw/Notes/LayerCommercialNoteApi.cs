/*
 * Binds the note response and request types to the layercommercial/notes path, with
 * DailyInputGetObjsParam as the query type; all behaviour comes from BaseResourcesApi.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public class LayerCommercialNoteApi : BaseResourcesApi<LayerCommercialNoteResponseData, LayerCommercialNoteRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "layercommercial/notes";

        public LayerCommercialNoteApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        { }
    }
}
