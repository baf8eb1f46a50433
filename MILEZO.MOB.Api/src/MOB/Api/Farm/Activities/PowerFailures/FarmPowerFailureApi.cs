/*
 * Binds the farm power failure resource to the shared resource client, typed with the power
 * failure response, request and filter classes. No version is set here, so the base default
 * applies.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Farm.Activities.PowerFailures
{
    public class FarmPowerFailureApi : BaseResourcesApi<FarmPowerFailureResponseData,
                FarmPowerFailureRequestData, GetObsFarmObjsParam>
    {
        #region Property
        public override string ReqUri
        {
            get
            {
                return "farms/powerfailures";
            }
        }
        #endregion

        #region Constructor
        public FarmPowerFailureApi(IHttpService httpService, IApiAuthService authService)
                : base(httpService, authService)
        {
        }
        #endregion
    }
}
