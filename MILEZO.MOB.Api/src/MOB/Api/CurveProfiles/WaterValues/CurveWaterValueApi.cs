/*
 * Fetches curve water values as a list from version 2 of the endpoint, filtered by the curve
 * profile filter type like the feed values. Get converts the filter with ToDict. It passes that,
 * the HTTP config and the cancellation token to the base list call.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.CurveProfiles.WaterValues
{
    public class CurveWaterValueApi : BaseMilezoApi
    {
        #region Property
        #region Abstract Properties
        public override string ReqUri
        {
            get
            {
                return "curveprofiles/watervalues";
            }
        }
        #endregion
        #endregion

        #region Constructor
        public CurveWaterValueApi(IHttpService httpService, IApiAuthService authService)
                    : base(httpService, authService)
        {
            this.Version = 2;
        }
        #endregion

        #region Method
        public Task<ApiEventArgs<ResponseDataContainer<CurveWaterValueResponseData>>> Get(
                    CurveProfileObjsParam reqParam, HttpConfig config, CancellationToken ct)
            => this.ExecuteGetList<CurveWaterValueResponseData>(
                        reqParam.ToDict(), config, ct);
        #endregion
    }
}
