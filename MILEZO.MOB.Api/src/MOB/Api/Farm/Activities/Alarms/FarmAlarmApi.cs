/*
 * Binds the farm alarm resource to the shared resource client, typed with the alarm response,
 * request and filter classes. No version is set here, so the base default applies.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Farm.Activities.Alarms
{
    public class FarmAlarmApi : BaseResourcesApi<FarmAlarmResponseData,
                FarmAlarmRequestData, GetObsFarmObjsParam>
    {
        #region Property
        public override string ReqUri
        {
            get
            {
                return "farms/alarms";
            }
        }
        #endregion

        #region Constructor
        public FarmAlarmApi(IHttpService httpService, IApiAuthService authService)
                : base(httpService, authService)
        {
        }
        #endregion
    }
}
