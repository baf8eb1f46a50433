/*
 * Fetches curve light values as a list from version 1 of the endpoint. The feed and water clients
 * use version 2 and a curve profile filter, but Get here takes the farm filter. It converts that
 * filter with ToDict and passes it with the config and token to the base list call.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.CurveProfiles.LightValues
{
    public class CurveLightValueApi : BaseMilezoApi
    {
        #region Property
        #region Abstract Properties
        public override string ReqUri
        {
            get
            {
                return "curveprofiles/lightvalues";
            }
        }
        #endregion
        #endregion

        #region Constructor
        public CurveLightValueApi(IHttpService httpService, IApiAuthService authService)
                    : base(httpService, authService)
        {
            this.Version = 1;
        }
        #endregion

        #region Method
        public Task<ApiEventArgs<ResponseDataContainer<CurveLightValueResponseData>>> Get(
                    GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
            => this.ExecuteGetList<CurveLightValueResponseData>(
                        reqParam.ToDict(), config, ct);
        #endregion
    }
}
