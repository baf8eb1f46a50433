/*
 * Fetches a report token as a string. Post sends a GET through ExecuteGet with no query values,
 * and the constructor sets Version to 3 after the base constructor has run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MOB.Common.Api;
using MOB.Common.Http;


namespace MILEZO.MOB.Api.Reports.ReportTokens
{
    public class ReportTokenApi : BaseMilezoApi
    {
        #region Constructors

        public override string ReqUri { get { return "reports/token"; } }

        public ReportTokenApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            Version = 3;
        }

        #endregion

        public Task<ApiEventArgs<string>> Post(HttpConfig config, CancellationToken ct)
        {
            return ExecuteGet<string>(null, config, ct);
        }
    }
}
