/*
 * Specializes BaseResourcesApi for treatment records under broiler/treatments with the V1
 * treatment contracts. It has no Version assignment, so whatever Version the base holds applies.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Treatment;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments
{
    public class ChickenBroilerTreatmentApi : BaseResourcesApi<ChickenBroilerTreatmentResponseData, ChickenBroilerTreatmentRequestData, MILEZO.MOB.Api.Param.GetObsFarmObjsParam>
    {
        public override string ReqUri => "broiler/treatments";

        public ChickenBroilerTreatmentApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
