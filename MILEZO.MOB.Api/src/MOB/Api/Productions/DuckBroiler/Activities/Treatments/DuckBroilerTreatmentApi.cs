using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerTreatmentApi : BaseResourcesApi<DuckBroilerTreatmentResponseData, DuckBroilerTreatmentRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "duck/treatments";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public DuckBroilerTreatmentApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
