/*
 * Binds the generic resource API base to farm members under the path farms/members, with
 * farm-member request, response and filter types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Farm.Members
{
    public class FarmMemberApi : BaseResourcesApi<FarmMemberResponseData, FarmMemberRequestData, FarmMemberGetObjsParam>
    {
        public override string ReqUri => "farms/members";

        public FarmMemberApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
