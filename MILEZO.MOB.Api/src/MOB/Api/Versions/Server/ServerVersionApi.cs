/*
 * Makes a single GET on "versions/server" with no query values and returns the server's version
 * string.
 */
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Versions.Server
{
    public class ServerVersionApi : BaseMilezoApi
    {
        public override string ReqUri => "versions/server";

        public ServerVersionApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<ServerVersionResponseData>> Get(HttpConfig config, CancellationToken ct)
        {
            return ExecuteGet<ServerVersionResponseData>(null, config, ct);
        }
    }
}
