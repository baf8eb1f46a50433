/*
 * Obtains and refreshes OAuth tokens. GetAccessToken and RefreshToken each build a different set
 * of form fields and pass it to ApiCall. ApiCall adds device-describing headers to the given
 * HttpConfig, URL-encodes the fields and runs ExecutePost, expecting an OAuthApiModel back. Unlike
 * the other API classes here, it is built from an IHttpService alone, with no IApiAuthService.
 * Server errors with status 400 or 401 go to ParseAuthError, and all other server errors go to the
 * base handler.
 */
namespace MILEZO.MOB.Api.OAuth
{
    using global::MOB.Common.Http;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public class OAuthTokenApi : BaseMilezoApi
    {
        public override string ReqUri => "oauth2/token";

        public OAuthTokenApi(IHttpService httpService) : base(httpService) { }

        /// <summary>
        /// Gets the new OAuth token.
        /// </summary>
        public Task<ApiEventArgs<OAuthApiModel>> GetAccessToken(string clientId, string userName, string password, PhoneInformation phoneInfo, HttpConfig config, CancellationToken ct)
        {
            // Password grant: the user's credentials are sent together with the client id.
            var content = new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "username", userName },
                { "password", password },
                { "client_id", clientId }
            };

            return this.ApiCall(content, phoneInfo, config, ct);
        }

        /// <summary>
        /// Refreshes the OAuth token.
        /// </summary>
        public Task<ApiEventArgs<OAuthApiModel>> RefreshToken(string clientId, string refreshToken, PhoneInformation phoneInfo, HttpConfig config, CancellationToken ct)
        {
            // Refresh grant: only the refresh token and the client id are sent, with no user
            // credentials.
            var content = new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "refresh_token", refreshToken },
                { "client_id", clientId }
            };

            return this.ApiCall(content, phoneInfo, config, ct);
        }

        private Task<ApiEventArgs<OAuthApiModel>> ApiCall(Dictionary<string, string> content, PhoneInformation phoneInfo, HttpConfig config, CancellationToken ct)
        {
            // Each device header is added to the caller's config before the request is built; a
            // null phoneInfo throws NullReferenceException inside GetHeaderParameters.
            foreach (var header in this.GetHeaderParameters(phoneInfo))
                config.AddDefaultHeader(header.Key, header.Value);

            // FormUrlEncodedContent turns the fields into an application/x-www-form-urlencoded
            // body.
            var request = new FormUrlEncodedContent(content);

            return ExecutePost<OAuthApiModel>(request, config, ct);
        }

        protected override async Task ParseServerError(HttpResponseMessage httpResponse, ApiEventArgs result, CancellationToken ct)
        {
            var code = httpResponse.StatusCode;
            
            // For example, a 401 response goes to ParseAuthError, while a 500 falls through to the
            // base implementation.
            switch (code)
            {
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.Unauthorized:
                    await ParseAuthError(httpResponse, result, ct);
                    break;

                default:
                    await base.ParseServerError(httpResponse, result, ct);
                    break;
            }
        }

        protected Dictionary<string, string> GetHeaderParameters(PhoneInformation phoneInfo)
        {
            // The keys are fixed and distinct, so the initializer cannot hit a duplicate-key
            // error; values are taken from phoneInfo as they are, including nulls.
            var paramCollection = new Dictionary<string, string>
            {
                { "X-AppVersion", phoneInfo.AppVersion },
                { "X-OS", phoneInfo.Os },
                { "X-OSVersion", phoneInfo.OsVersion },
                { "X-Manufacturer", phoneInfo.Manufacturer },
                { "X-Model", phoneInfo.Model },
                { "X-DeviceID", phoneInfo.DeviceID }
            };
            return paramCollection;
        }

        public class PhoneInformation
        {
            public string AppVersion { get; set; }
            public string Os { get; set; }
            public string OsVersion { get; set; }
            public string Manufacturer { get; set; }
            public string Model { get; set; }
            public string DeviceID { get; set; }
        }
    }
}
