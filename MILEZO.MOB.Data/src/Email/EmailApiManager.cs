/*
 * Posts a support email: Post maps EmailData to the API request model, sends it through the
 * injected EmailApi with the config from GetApiConfig, and reports the outcome as MilezoEventArgs.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Email;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.Data;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Email
{
    public class EmailApiManager : BaseApiManager
    {
        private readonly EmailApi mApi;
        public string ResourceId { get; }

        public EmailApiManager(EmailApi api, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(
            dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "emails/support";
            mApi = api;
        }

        public async Task<MilezoEventArgs> Post(EmailData reqData, CancellationToken ct)
        {
            var config = GetApiConfig(true);
            var requestData = reqData.ToApiModel();
            var result = await mApi.Post(requestData, config, ct);
            if (!result.IsSuccess)
            {
                // Cancellation becomes ResultState.Cancelled instead of an error, so callers can
                // tell the two apart; every other failure carries the error info from
                // GetErrorInfo.
                return result.IsCancelled ? new MilezoEventArgs(ResultState.Cancelled) : new MilezoEventArgs(GetErrorInfo(result));
            }
            // Success returns event args built with the default constructor.
            return new MilezoEventArgs();
        }
    }
}
