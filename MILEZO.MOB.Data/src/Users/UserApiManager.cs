/*
 * Wraps the user endpoints of UserApi. Each method builds an HTTP config with GetApiConfig,
 * converts the app's request data into the API model, sends it and maps the outcome into
 * MilezoEventArgs. GetMe, Put and ChangeEmail share ProcessUserMeResponse, which stores the
 * returned user locally in one writable transaction: it refreshes the model manager, queues a
 * change notice, records the update timestamp and copies the unit system into application
 * settings. The other calls report only success, cancellation or error. Post, ForgotPassword and
 * ValidateEmail build their config with GetApiConfig(false).
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Users;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Plugins.Main.User;
using MOB.Common.DB;
using MOB.Common.Http;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Users
{
    public class UserApiManager : BaseApiManager
    {
        readonly UserApi mApi;
        /// <summary>
        /// This model manager is asked to refresh its local data after a user row is written.
        /// </summary>
        readonly MILEZOUserManager mModelManager;

        public string ResourceId { get; }

        public UserApiManager(UserApi api, ApplicationSettings appSettings, MILEZOUserManager modelManager, IDatabaseService dbService, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier) {
            ResourceId = "users";
            mApi = api;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Loads the current user's profile and, on success, stores it locally through
        /// ProcessUserMeResponse.
        /// </summary>
        public async Task<MilezoEventArgs<User>> GetMe(CancellationToken ct) {
            HttpConfig config = GetApiConfig();
            ApiEventArgs<UserResponseData> apiResult = await mApi.GetMe(config, ct);
            return ProcessUserMeResponse(apiResult);
        }
        /// <summary>
        /// Creates a user from the given data. On success the response body is not stored, and an
        /// empty result is returned.
        /// </summary>
        public async Task<MilezoEventArgs> Post(AddUserData reqData, CancellationToken ct) {
            HttpConfig config = GetApiConfig(false);
            AddUserRequestData apiData = reqData.ToAddApiModel();
            ApiEventArgs<UserResponseData> apiResult = await mApi.Post(apiData, config, ct);

            if (!apiResult.IsSuccess) {
                if (apiResult.IsCancelled) return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
                return new MilezoEventArgs(GetErrorInfo(apiResult));
            }
            return new MilezoEventArgs();
        }
        /// <summary>
        /// Sends edited profile fields for the user with this id. The returned profile goes through
        /// the same storing path as GetMe.
        /// </summary>
        public async Task<MilezoEventArgs<User>> Put(string id, EditUserData reqData, CancellationToken ct) {
            HttpConfig config = GetApiConfig();
            EditUserRequestData apiData = reqData.ToEditApiModel();
            ApiEventArgs<UserResponseData> apiResult = await mApi.Put(id, apiData, config, ct);
            return ProcessUserMeResponse(apiResult);
        }

        /// <summary>
        /// On success the server's returned profile replaces the locally stored user, so the cached
        /// row reflects the server's answer.
        /// </summary>
        public async Task<MilezoEventArgs<User>> ChangeEmail(ChangeEmailData reqData, CancellationToken ct) {
            var config = GetApiConfig();
            ChangeEmailRequestData apiData = reqData.ToChangeEmailApiModel();
            ApiEventArgs<UserResponseData> apiResult = await mApi.ChangeEmail(apiData, config, ct);
            return ProcessUserMeResponse(apiResult);
        }

        /// <summary>
        /// Only the outcome is reported, and nothing is written locally.
        /// </summary>
        public async Task<MilezoEventArgs> ChangePassword(ChangePasswordData reqData, CancellationToken ct) {
            HttpConfig config = GetApiConfig();
            ChangePasswordRequestData apiData = reqData.ToChangePasswordApiModel();
            var apiResult = await mApi.ChangePassword(apiData, config, ct);

            if (!apiResult.IsSuccess) {
                if (apiResult.IsCancelled) return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
                return new MilezoEventArgs(GetErrorInfo(apiResult));
            }
            return new MilezoEventArgs();
        }
        /// <summary>
        /// Only the email is sent, wrapped in a ForgotPasswordRequestData. The string body returned
        /// on success is ignored.
        /// </summary>
        public async Task<MilezoEventArgs> ForgotPassword(string email, CancellationToken ct) {
            HttpConfig config = GetApiConfig(false);
            ForgotPasswordRequestData apiData = new ForgotPasswordRequestData { Email = email };
            ApiEventArgs<String> apiResult = await mApi.ForgotPassword(apiData, config, ct);

            if (!apiResult.IsSuccess) {
                if (apiResult.IsCancelled) return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
                return new MilezoEventArgs(GetErrorInfo(apiResult));
            }
            return new MilezoEventArgs();
        }

        /// <summary>
        /// Asks the server to resend confirmation and reports only the outcome.
        /// </summary>
        public async Task<MilezoEventArgs> ResendConfirmation(CancellationToken ct) {
            var config = GetApiConfig();
            ApiEventArgs<string> apiResult = await mApi.ResendConfirmation(config, ct);

            if (!apiResult.IsSuccess) {
                if (apiResult.IsCancelled) return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
                return new MilezoEventArgs(GetErrorInfo(apiResult));
            }
            return new MilezoEventArgs();
        }

        /// <summary>
        /// The email goes to the API as a bare string, with no request model, and nothing is
        /// stored.
        /// </summary>
        public async Task<MilezoEventArgs> ValidateEmail(string email, CancellationToken ct) {
            var config = GetApiConfig(false);
            var apiResult = await mApi.ValidateEmail(email, config, ct);
            if (!apiResult.IsSuccess) {
                if (apiResult.IsCancelled) return new MilezoEventArgs(global::MOB.Common.Data.ResultState.Cancelled);
                return new MilezoEventArgs(GetErrorInfo(apiResult));
            }
            return new MilezoEventArgs();
        }

        /// <summary>
        /// This is the shared path for calls that return a user profile. A failed call maps to
        /// Cancelled or to error info, and a successful one is saved locally before the user is
        /// returned.
        /// </summary>
        private MilezoEventArgs<User> ProcessUserMeResponse(ApiEventArgs<UserResponseData> apiResult) {
            if (!apiResult.IsSuccess) {
                // Cancelled is tested before the generic error, so callers can tell the two apart.
                if (apiResult.IsCancelled) return new MilezoEventArgs<User>(global::MOB.Common.Data.ResultState.Cancelled);
                return new MilezoEventArgs<User>(GetErrorInfo(apiResult));
            }
            var result = new MilezoEventArgs<User>();
            try {
                // Commit is the last step inside this using block, so an exception in any step
                // before it skips the commit.
                using (var t = mDbService.CreateWritable()) {
                    var dbData = apiResult.Data.ToModel();
                    // InsertOrReplace keeps one row per user key and overwrites an existing row
                    // with the same key.
                    t.Db.Connection.InsertOrReplace(dbData);
                    // The model manager is refreshed for this id inside the same transaction,
                    // after the row is written.
                    mModelManager.UpdateLocalData(t, dbData.Id);
                    // A change notice with subtype Update is queued under the users/me key,
                    // carrying the stored user.
                    mDataChangedNotifier.AddChange("users/me", new DataChanged(dbData, Sync.Model.ChangesSubType.Update));
                    // The server's LastUpdatedTime is saved as the users/me timestamp in the same
                    // transaction.
                    var tsData = new Sync.Model.Table.LastUpdateTimestamp { Name = "users/me", LastUpdateTicks = apiResult.Data.LastUpdatedTime };
                    t.Db.Connection.InsertOrReplace(tsData);
                    // When the user has a unit system, it becomes the app-wide UserUnitSystem, and
                    // settings are saved through the same transaction's database.
                    if (dbData.UnitSystem.HasValue) {
                        mAppSettings.UserUnitSystem = dbData.UnitSystem.Value;
                        mAppSettings.Update(t.Db);
                    }
                    // result.Data is filled before Commit, so if Commit throws, the result handed
                    // to the error handler may already carry the user.
                    result.Data = dbData;
                    t.Commit();
                }
            } catch (Exception e) {
                // Any exception while storing is turned into the result by
                // HandleProcessResponseDataError. It gets the result by ref and so may replace it.
                HandleProcessResponseDataError(e, ref result);
            }
            return result;
        }
    }
}
