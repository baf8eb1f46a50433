/*
 * Account calls for the "users" route. Post and Put use the default route, while the other calls
 * pass an explicit sub-path to the matching Execute overload. ChangePassword, ForgotPassword,
 * ResendConfirmation and ValidateEmail use the WithoutResponse helpers and hand back a string
 * result instead of a model.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Users
{
    public class UserApi : BaseMilezoApi
    {
        public override string ReqUri => "users";

        public UserApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<UserResponseData>> GetMe(HttpConfig config, CancellationToken ct)
        {
            // Passes "users/me" explicitly so the current account is fetched without supplying an
            // id; null means no query values.
            return ExecuteGet<UserResponseData>("users/me", null, config, ct);
        }

        public Task<ApiEventArgs<UserResponseData>> Post(AddUserRequestData data,
            HttpConfig config, CancellationToken ct)
        {
            return ExecutePost<AddUserRequestData, UserResponseData>(data, config, ct);
        }

        public Task<ApiEventArgs<UserResponseData>> Put(string id,
           EditUserRequestData data, HttpConfig config, CancellationToken ct)
        {
            return ExecutePut<EditUserRequestData, UserResponseData>(id, data, config, ct);
        }


        public Task<ApiEventArgs<UserResponseData>> ChangeEmail(ChangeEmailRequestData data,
            HttpConfig config, CancellationToken ct)
        {
            // ChangeEmail posts to its own sub-path but still expects the updated user model back.
            return ExecutePost<ChangeEmailRequestData, UserResponseData>(
                "users/changeemail", data, config, ct);
        }

        public Task<ApiEventArgs<string>> ChangePassword(ChangePasswordRequestData data,
            HttpConfig config, CancellationToken ct)
        {
            // The outcome of a password change is read only from the returned string event args.
            return ExecutePostWithoutResponse(
                "users/changepassword", data, config, ct);
        }

        /// <summary>
        /// Execute forgot password api.
        /// </summary>
        public Task<ApiEventArgs<string>> ForgotPassword(ForgotPasswordRequestData data,
            HttpConfig config, CancellationToken ct)
        {
            return ExecutePostWithoutResponse(
                "users/forgotpassword", data, config, ct);
        }

        public Task<ApiEventArgs<string>> ResendConfirmation(HttpConfig config, CancellationToken ct)
        {
            // The request is a GET that sends no query values.
            return ExecuteGetWithoutResponse("users/resendconfirmation", null, config, ct);
        }

        public Task<ApiEventArgs<string>> ValidateEmail(string email, HttpConfig config, CancellationToken ct)
        {
            // The email travels as the single "email" query value of the GET.
            var dict = new Dictionary<string, string>
            {
                { "email", email }
            };
            return ExecuteGetWithoutResponse("users/validateemail", dict, config, ct);
        }
    }
}
