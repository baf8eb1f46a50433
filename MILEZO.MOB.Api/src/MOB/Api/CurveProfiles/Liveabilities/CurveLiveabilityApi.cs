/*
 * Fetches curve liveability values as a list from version 1 of the endpoint, filtered by the farm
 * filter type. Get converts that filter with ToDict. It passes the result, the HTTP config and the
 * cancellation token to the base list call, which returns them in a response container.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.CurveProfiles.Liveabilities
{
    public class CurveLiveabilityApi : BaseMilezoApi
    {
        #region Property
        #region Abstract Properties
        public override string ReqUri
        {
            get
            {
                return "curveprofiles/liveabilities";
            }
        }
        #endregion
        #endregion

        #region Constructor
        public CurveLiveabilityApi(IHttpService httpService, IApiAuthService authService)
                    : base(httpService, authService)
        {
            this.Version = 1;
        }
        #endregion

        #region Method
        public Task<ApiEventArgs<ResponseDataContainer<CurveLiveabilityResponseData>>> Get(
                    GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
            => this.ExecuteGetList<CurveLiveabilityResponseData>(
                        reqParam.ToDict(), config, ct);
        #endregion
    }
}
