/*
 * Specializes BaseResourcesApi for move-out records under broiler/moveouts. It uses the V1
 * move-out contracts and the same GetObsFarmObjsParam query type as the other activity clients.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveOut;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts
{
    public class ChickenBroilerMoveOutApi : BaseResourcesApi<ChickenBroilerMoveOutResponseData, ChickenBroilerMoveOutRequestData, MILEZO.MOB.Api.Param.GetObsFarmObjsParam>
    {
        public override string ReqUri => "broiler/moveouts";

        public ChickenBroilerMoveOutApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
