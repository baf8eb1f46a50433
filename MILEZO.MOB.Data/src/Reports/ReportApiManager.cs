/*
 * Downloads an assessment report as a PDF and stores it as a local file. GetReportPdf builds the
 * request URL from the server setting, the resource path, and the token, assessment, format,
 * locale and site-mode parameters. It fetches the file through ReportApi and saves the bytes with
 * StorageHelper under the assessment title. Cancellation and failures are returned as result
 * states rather than thrown.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Reports;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Helper;
using MILEZO.Shared.Core.Enums;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.Http;
using MOB.Common.Util;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Reports
{
    public class ReportApiManager : BaseApiManager
    {
        private readonly ReportApi mApi;
        private readonly IInputOutputHelper mIoHelper;

        public string ResourceId { get; }


        public ReportApiManager(ReportApi api,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier,
            IInputOutputHelper ioHelper) : base(dbService, appSettings, dataChangedNotifier)
        {
            // Relative path appended to the server URL. The base URL is expected to end where this
            // path begins.
            ResourceId = "reports/assessments/details";

            this.mApi = api;
            this.mIoHelper = ioHelper;
        }


        /// <summary>
        /// The result's Data holds the local file path only when both the download and the store
        /// succeed. A successful response with no body, or a failed store, returns a result with
        /// Data left unset.
        /// </summary>
        public async Task<MilezoEventArgs<string>> GetReportPdf(string token, string assessmentId, string assessmentTitle, CancellationToken ct)
        {
            try
            {
                // Passes false to GetApiConfig, unlike the token request, which passes true.
                HttpConfig config = GetApiConfig(false);
                //url: base-url/api/production/reports/assessments/details/?token={token}&assessmentId={assessmentId}&format=pdf
                string url = $"{ (string.IsNullOrEmpty(mAppSettings.ServerUrl) ? AppConstants.BASE_SERVER : mAppSettings.ServerUrl) }{ResourceId}" +
                    $"?token={token}&assessmentId={assessmentId}&format={(int)ReportFormat.PDF}&culture={LocaleHelper.CurrentLocale}" +
                    $"&siteMode={((int)AppTypeHelper.GetAppSiteMode()).ToString()}";

                ApiEventArgs<System.Net.Http.HttpContent> response = await mApi.GetFile(url, config, ct);

                if (!response.IsSuccess)
                {
                    // A cancelled request reports Cancelled instead of an error, the same as the
                    // OperationCanceledException catch below.
                    if (response.IsCancelled)
                    {
                        return new MilezoEventArgs<string>(ResultState.Cancelled);
                    }

                    return new MilezoEventArgs<string>(GetErrorInfo(response));
                }

                MilezoEventArgs<string> result = new MilezoEventArgs<string>();

                if (response.Data != null)
                {
                    byte[] pdfBytes = await response.Data.ReadAsByteArrayAsync();

                    if (pdfBytes != null)
                    {
                        // The file name comes straight from the assessment title, so two
                        // assessments with the same title map to the same file name.
                        string fileName = $"{assessmentTitle}.pdf";

                        string localPdfUrl = StorageHelper.StorePdf(mIoHelper, pdfBytes, fileName);

                        if (!string.IsNullOrEmpty(localPdfUrl))
                        {
                            result.Data = localPdfUrl;
                        }

                        return result;
                    }
                }

                return result;
            }
            catch (OperationCanceledException)
            {
                return new MilezoEventArgs<string>(ResultState.Cancelled);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and reported as ApiGetByIdActionError of type
                // Program, so the caller never sees the raw exception.
                D.LogW("[GetReportPdf]: {0}", ex);
                return new MilezoEventArgs<string>(mErrorHelper.GetMobErrorInfo<DataErrorCode>(DataErrorCode.ApiGetByIdActionError, MobErrorType.Program));
            }
        }
    }
}
