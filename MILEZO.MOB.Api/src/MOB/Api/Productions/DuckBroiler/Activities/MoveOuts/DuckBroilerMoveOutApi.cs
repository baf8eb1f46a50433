using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveOutApi : BaseResourcesApi<DuckBroilerMoveOutResponseData, DuckBroilerMoveOutRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "duck/moveouts";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public DuckBroilerMoveOutApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
