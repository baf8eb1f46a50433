/*
 * Makes a single GET on "versions/clients" with no query values and returns the version data for
 * each client platform.
 */
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Versions.Client
{
    public class ClientVersionApi : BaseMilezoApi
    {
        public override string ReqUri => "versions/clients";

        public ClientVersionApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<ClientVersionResponseData>> Get(HttpConfig config, CancellationToken ct)
        {
            return ExecuteGet<ClientVersionResponseData>(null, config, ct);
        }
    }
}
