/*
 * Reads location activity logs only; unlike the resource clients it has no request DTO. Get turns
 * a GetLocationObjsParam into a dictionary with ToDict and passes it, with config and the
 * cancellation token, to the inherited ExecuteGetList typed to LocationLogResponseData, returning
 * that task as it is.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Location.Logs
{
    public class LocationLogApi : BaseMilezoApi
    {
        public override string ReqUri => $"locations/logs";
        public LocationLogApi(IHttpService httpService, IApiAuthService authService) :
            base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<Data.ResponseDataContainer<LocationLogResponseData>>> Get(
            GetLocationObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetList<LocationLogResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
