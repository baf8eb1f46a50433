/*
 * Client for the "accessrights" endpoint that hands all of its request work to the base class.
 */
using System.Threading.Tasks;
using System.Threading;
using MOB.Common.Api;
using MOB.Common.Http;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;

namespace MILEZO.MOB.Api.AccessRights
{
	public class AccessRightApi : BaseMilezoApi
	{
        /// <summary>
        /// Resource segment the base class uses when building this endpoint's request address.
        /// </summary>
        public override string ReqUri => "accessrights";

        /// <summary>
        /// Both services are passed straight to the base class.
        /// </summary>
        public AccessRightApi(
            IHttpService httpService, 
            IApiAuthService authService
            ) : 
            base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<ResponseDataContainer<AccessRightResponseData>>> Get(
            GetObjsParam reqParam, 
            HttpConfig config, 
            CancellationToken ct
            )
        {
            // Turns the parameters into a dictionary and asks the base class for a list, which
            // comes back as a container of access right records.
            return ExecuteGetList<AccessRightResponseData>(
                reqParam.ToDict(), config, ct);
        }
    }
}
