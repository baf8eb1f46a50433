/*
 * Makes a single GET on the "type" route with no query values and returns the name the server
 * sends back.
 */
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Types
{
    public class TypeApi : BaseMilezoApi
    {
        public override string ReqUri => "type";

        public TypeApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<TypeResponseData>> Get(HttpConfig config, CancellationToken ct)
        {
            return ExecuteGet<TypeResponseData>(null, config, ct);
        }
    }
}
