/*
 * Specializes BaseResourcesApi for house-empty records. It fixes the response, request and query
 * parameter types as type arguments and supplies only the relative path.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.HouseEmpty;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty
{
    public class ChickenBroilerHouseEmptyApi : BaseResourcesApi<ChickenBroilerHouseEmptyResponseData, ChickenBroilerHouseEmptyRequestData, MILEZO.MOB.Api.Param.GetObsFarmObjsParam>
    {
        public override string ReqUri => "broiler/houseempties";

        /// <summary>
        /// Both services go straight to the base constructor, and no Version is assigned here,
        /// unlike the move-in client.
        /// </summary>
        public ChickenBroilerHouseEmptyApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
