/*
 * Client for the broiler water-consumption resource: the shared base class receives the injected
 * HTTP and auth services, and this subclass adds only the relative path, its request, response and
 * daily-input query types, and the API version.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.WaterConsumption;
using MILEZO.Shared.Production.WaterConsumption;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    /// <summary>
    /// 
    /// </summary>
    public class ChickenBroilerWaterConsumptionApi : BaseResourcesApi<ChickenBroilerWaterConsumptionResponseData, ChickenBroilerWaterConsumptionRequestData, DailyInputGetObjsParam>
    {
        /// <summary>
        /// 
        /// </summary>
        public override string ReqUri => "broiler/waterconsumptions";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="authService"></param>
        public ChickenBroilerWaterConsumptionApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Runs after the base constructor, so version 3 overrides any value the base assigned.
            Version = 3;
        }
    }
}
