/*
 * Specializes BaseResourcesApi for dead-bird daily inputs under broiler/deadbirds at Version 2. It
 * uses DailyInputGetObjsParam as its query type instead of the GetObsFarmObjsParam used by the
 * activity clients.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.DeadAnimal;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public class ChickenBroilerDeadBirdApi : BaseResourcesApi<ChickenBroilerDeadBirdResponseData, ChickenBroilerDeadBirdRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri
        {
            get
            {
                return "broiler/deadbirds";
            }
        }

        public ChickenBroilerDeadBirdApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            Version = 2;
        }
    }
}
