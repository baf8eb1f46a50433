/*
 * Ties the treatment response and request types, with GetObsFarmObjsParam as the query type, to a
 * fixed path; everything else is inherited from BaseResourcesApi.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments
{
    public class LayerCommercialTreatmentApi : BaseResourcesApi<LayerCommercialTreatmentResponseData, LayerCommercialTreatmentRequestData, GetObsFarmObjsParam>
	{
		public override string ReqUri => "layercommercial/treatments";

        public LayerCommercialTreatmentApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
