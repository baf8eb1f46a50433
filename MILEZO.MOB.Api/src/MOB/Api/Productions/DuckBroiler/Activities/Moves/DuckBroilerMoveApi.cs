using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerMoveApi : BaseResourcesApi<DuckBroilerMoveResponseData, DuckBroilerMoveRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "duck/moves";
        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public DuckBroilerMoveApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
