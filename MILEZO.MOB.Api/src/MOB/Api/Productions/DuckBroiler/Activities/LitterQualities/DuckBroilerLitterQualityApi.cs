using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MaintainLitterQuality;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.LitterQualities
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerLitterQualityApi : BaseResourcesApi<DuckBroilerLitterQualityResponseData, DuckBroilerLitterQualityRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "duck/maintainlitterqualities";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public DuckBroilerLitterQualityApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
