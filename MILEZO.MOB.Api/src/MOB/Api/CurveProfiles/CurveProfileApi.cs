/*
 * Wires the curve profile resource into the shared resource client. The client is typed with the
 * profile response, request and farm filter classes, and this class supplies only the relative
 * path and API version 2.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.CurveProfiles
{
    public class CurveProfileApi : BaseResourcesApi<CurveProfileResponseData,
                    CurveProfileRequestData, GetFarmObjsParam>
    {
        #region Property
        public override string ReqUri
        {
            get
            {
                return "curveprofiles";
            }
        }
        #endregion

        #region Constructor
        public CurveProfileApi(IHttpService httpService, IApiAuthService authService)
                    : base(httpService, authService)
        {
            this.Version = 2;
        }
        #endregion
    }
}
