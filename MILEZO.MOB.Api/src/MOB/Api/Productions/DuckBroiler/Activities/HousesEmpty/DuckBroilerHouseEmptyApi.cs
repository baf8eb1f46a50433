using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.HouseEmpty;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerHouseEmptyApi : BaseResourcesApi<DuckBroilerHouseEmptyResponseData, DuckBroilerHouseEmptyRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "duck/houseempties";
        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public DuckBroilerHouseEmptyApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
