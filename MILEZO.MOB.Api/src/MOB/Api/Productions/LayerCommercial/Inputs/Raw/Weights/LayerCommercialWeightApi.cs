/*
 * Registers the commercial layer weight resource under the relative path layercommercial/weights
 * and defines the request body sent to it. The inherited base class makes the calls, typed by the
 * response class, this request class and DailyInputGetObjsParam.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Weight;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Weights {
    public class LayerCommercialWeightApi : BaseResourcesApi<LayerCommercialWeightResponseData, LayerCommercialWeightRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "layercommercial/weights";
        public LayerCommercialWeightApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }

    /// <summary>
    /// Each field is nullable and can be left unset when the request is built.
    /// </summary>
    public class LayerCommercialWeightRequestData : MILEZO.MOB.Api.Data.BaseSyncRequestData, ILayerWeightRequestDto
    {
        public System.Guid? Id { get; set; }
        public System.Guid? LocationId { get; set; }
        public decimal? UniformityPercentage { get; set; }
        public decimal? WeightPerAnimal { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
