/*
 * Binds the farm visit resource to the shared resource client, typed with the visit response,
 * request and filter classes. No version is set, so the base default applies.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Farm.Activities.Visits
{
    public class FarmVisitApi : BaseResourcesApi<FarmVisitResponseData, FarmVisitRequestData, GetObsFarmObjsParam>
    {
        #region Property
        public override string ReqUri
        {
            get
            {
                return "farms/visits";
            }
        }
        #endregion

        #region Constructor
        public FarmVisitApi(IHttpService httpService, IApiAuthService authService)
                : base(httpService, authService)
        {
        }
        #endregion
    }
}
