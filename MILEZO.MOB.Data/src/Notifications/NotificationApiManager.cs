/*
 * Registers and unregisters a device for notifications through NotificationApi and reports the
 * outcome as MilezoEventArgs. Both methods build an authenticated API config, map their local data
 * to request data, await the call, and turn a failure into either a Cancelled result, when the
 * response says it was cancelled, or an error result built from the response. They differ in their
 * guard: Register skips the call when no user is signed in, and Unregister returns Cancelled when
 * the config needs no authentication or no refresh token is stored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Notifications;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Notifications
{
    public class NotificationApiManager : BaseApiManager
    {
        private readonly NotificationApi mApi;
        private readonly MILEZOUserManager mUserManager;

        public NotificationApiManager(NotificationApi api,
            MILEZOUserManager userManager,
            ApplicationSettings appSettings,
            IDatabaseService dbService,
            IDataChangedNotifier dataChangedNotifier) 
            : base(dbService, appSettings, dataChangedNotifier)
        {
            mApi = api;
            mUserManager = userManager;
        }

        public async Task<MilezoEventArgs> Register(RegisterData reqData, CancellationToken ct)
        {
            // With no signed-in user, nothing is sent and the method falls through to the default
            // result.
            if (mUserManager.IsSignIn)
            {
                var config = GetApiConfig(true);
                var reqApiData = reqData.ToApiModel();
                var apiResponse = await mApi.Register(reqApiData, config, ct);
                if (!apiResponse.IsSuccess)
                {
                    // Cancellation is checked before the general error path, so a cancelled
                    // request comes back as Cancelled and not as an error.
                    if (apiResponse.IsCancelled)
                    {
                        return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
                    }

                    return new MilezoEventArgs(GetErrorInfo(apiResponse));
                }
            }
           
            return new MilezoEventArgs();
        }

        public async Task<MilezoEventArgs> Unregister(UnregisterData reqData, CancellationToken ct)
        {
            var config = GetApiConfig(true);
            // Either condition returns Cancelled before any request data is built or sent.
            if (!config.NeedAuthentication || String.IsNullOrEmpty(mAppSettings.RefreshToken))
            {
                //Not authenticated no data can be retrieved
                return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
            }

            var reqApiData = reqData.ToApiModel();
            var apiResponse = await mApi.Unregister(reqApiData, config, ct);
            if (!apiResponse.IsSuccess)
            {
                if (apiResponse.IsCancelled)
                {
                    return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
                }

                return new MilezoEventArgs(GetErrorInfo(apiResponse));
            }
            // A successful unregister returns the default result, as Register does.
            return new MilezoEventArgs();
        }
    }
}
