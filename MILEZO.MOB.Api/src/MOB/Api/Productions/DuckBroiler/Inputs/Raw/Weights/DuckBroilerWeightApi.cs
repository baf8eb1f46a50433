/*
 * Binds the duck weight resource to the generic client, using the daily-input query parameter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Weights
{
    public class DuckBroilerWeightApi : BaseResourcesApi<
        DuckBroilerWeightResponseData,
        DuckBroilerWeightRequestData,
        DailyInputGetObjsParam>
    {
        public override string ReqUri => "duck/weights";

        public DuckBroilerWeightApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            // Version 3 matches the V3 weight interfaces that the request and response types
            // implement.
            Version = 3;
        }
    }
}
