/*
 * Binds the duck dead-bird resource to the generic client, paired with the daily-input query
 * parameter used by the other raw input clients.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    public class DuckBroilerDeadBirdApi : BaseResourcesApi<
        DuckBroilerDeadBirdResponseData,
        DuckBroilerDeadBirdRequestData,
        DailyInputGetObjsParam>
    {
        public override string ReqUri => "duck/deadbirds";

        public DuckBroilerDeadBirdApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            // Sets Version to 2 after the base constructor runs. The feed client also uses 2,
            // while the water and weight clients use 3.
            Version = 2;
        }
    }
}
