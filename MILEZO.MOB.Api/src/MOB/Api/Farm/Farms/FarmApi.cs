/*
 * Binds the farm resource to the shared resource client, using FarmGetObjsParam as its filter so
 * list calls can carry an organization id.
 */
using MOB.Common.Api;
using MOB.Common.Http;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Api.Farm.Farms
{
    public class FarmApi : BaseResourcesApi<FarmResponseData, FarmRequestData, FarmGetObjsParam>
    {
        #region Property
        public override string ReqUri
        {
            get
            {
                return "farms";
            }
        }
        #endregion

        #region Constructor
        public FarmApi(IHttpService httpService, IApiAuthService authService)
                : base(httpService, authService)
        {
        }
        #endregion
    }
}
