/*
 * Read-only access to silo logs on "silos/logs". It offers only a filtered list call: no fetch by
 * id, create, update or delete.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Silo.Logs
{
    public class SiloLogApi : BaseMilezoApi
    {
        public override string ReqUri => "silos/logs";

        public SiloLogApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<ResponseDataContainer<SiloLogResponseData>>> Get(SiloLogGetObjsParam reqParam,
            HttpConfig config, CancellationToken ct)
        {
            // The log filter is flattened by ToDict, and the page comes back wrapped in
            // ResponseDataContainer.
            return ExecuteGetList<SiloLogResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
