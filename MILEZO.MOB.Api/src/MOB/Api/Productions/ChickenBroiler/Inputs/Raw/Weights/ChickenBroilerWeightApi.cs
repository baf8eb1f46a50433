/*
 * Client for the broiler weight resource: the shared base receives the injected HTTP and auth
 * services, and this subclass adds only the relative path, the weight request, response and
 * daily-input query types, and a version.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.Weight;
using MILEZO.Shared.Production.Weight;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    /// <summary>
    /// 
    /// </summary>
    public class ChickenBroilerWeightApi : BaseResourcesApi<ChickenBroilerWeightResponseData, ChickenBroilerWeightRequestData, DailyInputGetObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "broiler/weights";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public ChickenBroilerWeightApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Assigned after the base constructor has run, so version 3 wins over any base
            // default.
            Version = 3;
        }
    }
}
