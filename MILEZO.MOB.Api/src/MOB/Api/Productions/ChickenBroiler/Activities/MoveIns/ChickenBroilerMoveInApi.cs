/*
 * Specializes BaseResourcesApi for move-in records under broiler/moveins, using the V2 move-in
 * contracts from the shared plugin namespace.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.MoveIn;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns
{
    public class ChickenBroilerMoveInApi : BaseResourcesApi<ChickenBroilerMoveInResponseData, ChickenBroilerMoveInRequestData, MILEZO.MOB.Api.Param.GetObsFarmObjsParam>
    {
        public override string ReqUri => "broiler/moveins";

        public ChickenBroilerMoveInApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Version is assigned in the constructor body, so it takes effect only after the base
            // constructor has finished; the house-empty, move-out, treatment, vaccination and note
            // clients do not set it.
            Version = 2;
        }
    }
}
