/*
 * Connects the vaccination response and request types shown below to the
 * layercommercial/vaccinations path, using GetObsFarmObjsParam for queries like the other activity
 * endpoints here.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations
{
    public class LayerCommercialVaccinationApi : BaseResourcesApi<LayerCommercialVaccinationResponseData, LayerCommercialVaccinationRequestData, GetObsFarmObjsParam>
	{
		public override string ReqUri => "layercommercial/vaccinations";

        public LayerCommercialVaccinationApi(IHttpService httpService, IApiAuthService authService)
			: base(httpService, authService)
		{ }
	}
}
