/*
 * Downloads report files. GetFile takes an absolute URL, keeps only its path and query, and
 * requests it from the shared HTTP service, handing back the response content unread through the
 * base Execute wrapper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Data;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Reports
{
    public class ReportApi : BaseMilezoApi
    {
        #region Constructors

        public override string ReqUri { get { return "reports/assessments/details"; } }

        public ReportApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            Version = 3;
        }

        #endregion

        public Task<ApiEventArgs<HttpContent>> GetFile(string webPath, HttpConfig config, CancellationToken ct)
        {
            return Execute<HttpContent>(config, ct, () =>
            {
                // The Uri constructor throws on a relative or malformed string. Only PathAndQuery
                // is passed on, so the scheme and host in webPath are ignored.
                var url = new Uri(webPath);
                // This writes to the caller's config object, so the change is still there after
                // the call returns.
                config.DisposedHttpContentManually = false;
                return mHttpService.GetAsync(url.PathAndQuery, null, ct, config);
            }, httpResponse =>
            {
                return Task.FromResult(httpResponse.Content);
            });
        }
    }
}
