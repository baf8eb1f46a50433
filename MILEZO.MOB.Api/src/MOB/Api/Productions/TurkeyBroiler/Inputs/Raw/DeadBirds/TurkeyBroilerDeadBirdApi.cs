/*
 * Binds dead bird records to the path turkey/deadbirds, filtered with DailyInputGetObjsParam, and
 * sets Version to 2, in line with the V2 dead animal contracts its data types implement.
 */
using System;
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;
using MOB.Common.Api;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public class TurkeyBroilerDeadBirdApi : BaseResourcesApi<TurkeyBroilerDeadBirdResponseData, TurkeyBroilerDeadBirdRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "turkey/deadbirds";

        public TurkeyBroilerDeadBirdApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            this.Version = 2;
        }
    }
}
