/*
 * Fetches the feed values of curve profiles as a list from version 2 of the endpoint, filtered by
 * the curve profile filter type. Get turns the filter into a dictionary with ToDict. It hands
 * that, the HTTP config and the cancellation token to the base list call, which yields the results
 * in a response container.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.CurveProfiles.FeedValues
{
    public class CurveFeedValueApi : BaseMilezoApi
    {
        #region Property
        #region Abstract Properties
        public override string ReqUri
        {
            get
            {
                return "curveprofiles/feedvalues";
            }
        }
        #endregion
        #endregion

        #region Constructor
        public CurveFeedValueApi(IHttpService httpService, IApiAuthService authService)
                    : base(httpService, authService)
        {
            this.Version = 2;
        }
        #endregion

        #region Method
        public Task<ApiEventArgs<ResponseDataContainer<CurveFeedValueResponseData>>> Get(
                    CurveProfileObjsParam reqParam, HttpConfig config, CancellationToken ct)
            => this.ExecuteGetList<CurveFeedValueResponseData>(
                        reqParam.ToDict(), config, ct);
        #endregion
    }
}
