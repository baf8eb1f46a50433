/*
 * Binds the farm hardware issue resource to the shared resource client, typed with the hardware
 * issue response, request and filter classes. No version is set here, so the base default applies.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Farm.Activities.HardwareIssues
{
    public class FarmHardwareIssueApi : BaseResourcesApi<FarmHardwareIssueResponseData,
                FarmHardwareIssueRequestData, GetObsFarmObjsParam>
    {
        #region Property
        public override string ReqUri
        {
            get
            {
                return "farms/hardwareissues";
            }
        }
        #endregion

        #region Constructor
        public FarmHardwareIssueApi(IHttpService httpService, IApiAuthService authService)
                : base(httpService, authService)
        {
        }
        #endregion
    }
}
