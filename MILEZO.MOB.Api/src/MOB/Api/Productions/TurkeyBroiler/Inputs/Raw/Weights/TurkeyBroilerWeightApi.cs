/*
 * Binds turkey weight records to the path turkey/weights with DailyInputGetObjsParam filters; the
 * constructor sets Version to 3, in line with the V3 weight contracts its data types implement.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public class TurkeyBroilerWeightApi : BaseResourcesApi<TurkeyBroilerWeightResponseData, TurkeyBroilerWeightRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "turkey/weights";

        public TurkeyBroilerWeightApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            this.Version = 3;
        }
    }
}
