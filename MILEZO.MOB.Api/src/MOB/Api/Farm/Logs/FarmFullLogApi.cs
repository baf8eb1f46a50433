using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Farm.Logs
{
    /// <summary>
    /// Read-only client for the farm activity log; unlike the event APIs it derives from
    /// BaseMilezoApi, so it exposes only Get and no create, update or delete.
    /// </summary>
    public class FarmFullLogApi : BaseMilezoApi
    {
        #region Property
        #region Abstract Properties
        public override string ReqUri
        {
            get
            {
                return "farms/fulllogs";
            }
        }
        #endregion
        #endregion

        #region Constructor
        public FarmFullLogApi(IHttpService httpService, IApiAuthService authService)
                : base(httpService, authService)
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// Returns the log as a list container; the query string comes from reqParam.ToDict(), so a
        /// null reqParam throws here before any request is sent.
        /// </summary>
        public Task<ApiEventArgs<ResponseDataContainer<FarmFullLogResponseData>>> Get(
                    GetObsFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
            => this.ExecuteGetList<FarmFullLogResponseData>(reqParam.ToDict(), config, ct);
        #endregion
    }
}
