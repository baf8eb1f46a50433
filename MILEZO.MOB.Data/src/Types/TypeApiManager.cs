/*
 * Fetches a type value from the server through TypeApi. It turns the API result into a
 * MilezoEventArgs that carries only the returned Name string, or else a cancelled or error state.
 */
using MILEZO.MOB.Api.Types;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Types
{
    public class TypeApiManager: BaseApiManager
    {
        readonly TypeApi mApi;

        public TypeApiManager(TypeApi api,
                                IDatabaseService dbService,
                                ApplicationSettings appSettings,
                                IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier) {
            mApi = api;
        }

        public async Task<MilezoEventArgs<string>> Get(CancellationToken ct) {
            HttpConfig config = GetApiConfig(false);
            // Verbose mode is switched on for this request's config only, after
            // GetApiConfig(false) has built it.
            config.IsVerbose = true;
            var apiResult = await mApi.Get(config, ct);

            // Cancellation is checked before the general failure, so a cancelled call is reported
            // as Cancelled and not as an error.
            if (!apiResult.IsSuccess) {
                if (apiResult.IsCancelled) return new MilezoEventArgs<string>(global::MOB.Common.Data.ResultState.Cancelled);
                return new MilezoEventArgs<string>(GetErrorInfo(apiResult));
            }

            // Nothing is written to the local database; the result holds just the name.
            var typeData = new MilezoEventArgs<string>()
            {
                Data = apiResult.Data.Name
            };
            return typeData;
        }
    }
}
