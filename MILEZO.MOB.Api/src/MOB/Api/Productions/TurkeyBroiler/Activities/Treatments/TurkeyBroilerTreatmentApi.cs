/*
 * Binds the turkey treatment resources to the path turkey/treatments with GetObsFarmObjsParam as
 * query type; it sets no Version, so whatever BaseResourcesApi holds applies.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Treatments
{
    public class TurkeyBroilerTreatmentApi : BaseResourcesApi<TurkeyBroilerTreatmentResponseData, TurkeyBroilerTreatmentRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/treatments";

        public TurkeyBroilerTreatmentApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
