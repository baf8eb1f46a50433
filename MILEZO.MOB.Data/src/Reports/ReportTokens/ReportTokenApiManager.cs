/*
 * Requests a report token by posting to the report token API and wraps the returned string in a
 * MilezoEventArgs. Cancellation maps to the Cancelled state, other failures map to error info from
 * the response, and success carries the token in Data.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Reports.ReportTokens;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Reports.ReportTokens
{
    public class ReportTokenApiManager : BaseApiManager
    {
        private readonly ReportTokenApi mApi;

        public string ResourceId { get; }

        public ReportTokenApiManager(ReportTokenApi api,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            Integrity.IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "reports/token";
            this.mApi = api;
        }

        public async Task<MilezoEventArgs<string>> GetReportToken(CancellationToken ct)
        {
            // Passes true to GetApiConfig, unlike GetReportPdf, which passes false.
            HttpConfig config = GetApiConfig(true);

            // This method has no try/catch, so any exception thrown by Post reaches the caller
            // rather than becoming an error result.
            ApiEventArgs<string> result = await mApi.Post(config, ct);

            if (!result.IsSuccess)
            {
                if (result.IsCancelled)
                {
                    return new MilezoEventArgs<string>(global::MOB.Common.Data.ResultState.Cancelled);
                }

                return new MilezoEventArgs<string>(GetErrorInfo(result));
            }

            return new MilezoEventArgs<string>
            {
                Data = result.Data
            };
        }
    }
}
