/*
 * Posts a support email request through the base post call, which returns no typed body, only
 * ApiEventArgs of string.
 */
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Api.Email
{
    public class EmailApi : BaseMilezoApi
    {
        #region Property
        #region Abstract Properties
        public override string ReqUri
        {
            get
            {
                return "emails/support";
            }
        }
        #endregion
        #endregion

        #region Constructor
        public EmailApi(IHttpService httpService, IApiAuthService authService)
                : base(httpService, authService)
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// The path is written out here as well as in ReqUri, so a change to one must also be made
        /// to the other.
        /// </summary>
        public Task<ApiEventArgs<string>> Post(EmailRequestData data, HttpConfig config,
                    CancellationToken ct)
            => this.ExecutePostWithoutResponse("emails/support", data, config, ct);
        #endregion
    }
}
