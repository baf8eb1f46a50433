/*
 * Binds the turkey split gender resources to the request path turkey/splitgenders, with
 * GetObsFarmObjsParam as query type; it sets no Version, so whatever BaseResourcesApi holds
 * applies.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.SplitGenders
{
    public class TurkeyBroilerSplitGenderApi : BaseResourcesApi<TurkeyBroilerSplitGenderResponseData, TurkeyBroilerSplitGenderRequestData, GetObsFarmObjsParam>
    {
        public override string ReqUri => "turkey/splitgenders";

        public TurkeyBroilerSplitGenderApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
