// Stand-in for the farm server: sign-in (OAuth2 password and refresh grants), accounts and the users/* endpoints.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Server.Stub
{
    public partial class Api
    {
        private const string ServerVersion = "1.0.0";

        /// <summary>
        /// The calls the client makes without a bearer token, and the links that the stand-in's
        /// mails carry.
        /// </summary>
        private async Task<bool> HandleAnonymous(HttpContext ctx, string path, System.Collections.Generic.Dictionary<string, string> query)
        {
            string method = ctx.Request.Method;
            (int, JToken) result;
            if (method == "POST" && path == "oauth2/token")
            {
                result = await Token(ctx);
            }
            else if (method == "GET" && path == "type")
            {
                result = Ok(new JObject { ["name"] = "farm-server-stand-in" });
            }
            else if (method == "GET" && path == "versions/clients")
            {
                var info = new JObject
                {
                    ["min"] = mSettings.ClientMin,
                    ["minStr"] = mSettings.ClientMin.ToString(CultureInfo.InvariantCulture),
                    ["current"] = mSettings.ClientCurrent,
                    ["currentStr"] = mSettings.ClientCurrent.ToString(CultureInfo.InvariantCulture)
                };
                result = Ok(new JObject { ["android"] = info, ["ios"] = info.DeepClone(), ["web"] = info.DeepClone() });
            }
            else if (method == "GET" && path == "versions/server")
            {
                result = Ok(new JObject { ["version"] = ServerVersion });
            }
            else if (method == "POST" && path == "users")
            {
                JObject body = await ReadJson(ctx) as JObject ?? new JObject();
                lock (mStore)
                {
                    result = SignUp(ctx, body);
                }
            }
            else if (method == "POST" && path == "users/forgotpassword")
            {
                JObject body = await ReadJson(ctx) as JObject ?? new JObject();
                lock (mStore)
                {
                    Account account = mAccounts.ByEmail(ResourceStore.GetString(body, "email"));
                    if (account == null)
                    {
                        result = Error(400, ErrorCodes.EmailNotFound, "No account has this e-mail address.");
                    }
                    else
                    {
                        Console.WriteLine("MAIL resetpassword " + account.Email);
                        result = (200, null);
                    }
                }
            }
            else if (method == "GET" && path == "users/validateemail")
            {
                query.TryGetValue("email", out string email);
                lock (mStore)
                {
                    result = string.IsNullOrWhiteSpace(email) ? Error(400, ErrorCodes.RequiredInput, "The e-mail address is required.")
                        : mAccounts.ByEmail(email) != null ? Error(400, ErrorCodes.NonUniqueEmail, "The e-mail address is in use already.")
                        : (200, null);
                }
            }
            else if (method == "GET" && path == "users/confirmemail")
            {
                // The link of the confirmation mail.
                query.TryGetValue("token", out string token);
                lock (mStore)
                {
                    Account account = mAccounts.UseOneTimeToken(token, "confirm");
                    if (account == null)
                    {
                        result = Error(400, ErrorCodes.InvalidConfirmEmailToken, "The confirmation link is invalid or used.");
                    }
                    else
                    {
                        account.Verified = 1;
                        Touch(account);
                        result = Ok(account.ToResponse());
                    }
                }
            }
            else if (method == "GET" && path == "reports/assessments/details")
            {
                await Report(ctx, query);
                return true;
            }
            else if (method == "GET" && path.StartsWith("attachments/files/"))
            {
                await AttachmentFile(ctx, path.Substring("attachments/files/".Length));
                return true;
            }
            else
            {
                return false;
            }
            await Write(ctx, result);
            return true;
        }

        /// <summary>
        /// POST oauth2/token, form-encoded: grant_type password (username, password) or
        /// refresh_token (refresh_token), with a client_id. Answers OAuthApiModel.
        /// </summary>
        private async Task<(int, JToken)> Token(HttpContext ctx)
        {
            if (!ctx.Request.HasFormContentType)
            {
                return AuthError(400, "invalid_request", "The request must be form-encoded.");
            }
            IFormCollection form = await ctx.Request.ReadFormAsync();
            lock (mStore)
            {
                if (string.IsNullOrEmpty(form["client_id"].ToString()))
                {
                    return AuthError(400, "invalid_client", "The client_id is missing.");
                }
                Account account;
                string refreshToken;
                switch (form["grant_type"].ToString())
                {
                    case "password":
                        account = mAccounts.ByEmail(form["username"].ToString());
                        if (account == null || account.Password != form["password"].ToString())
                        {
                            return AuthError(400, "invalid_grant", "The user name or password is incorrect.");
                        }
                        refreshToken = mAccounts.IssueRefreshToken(account);
                        break;
                    case "refresh_token":
                        refreshToken = form["refresh_token"].ToString();
                        account = mAccounts.ByRefreshToken(refreshToken);
                        if (account == null)
                        {
                            return AuthError(400, "invalid_grant", "The refresh token is invalid.");
                        }
                        break;
                    default:
                        return AuthError(400, "unsupported_grant_type", "The grant type is not supported.");
                }

                DateTimeOffset issued = DateTimeOffset.UtcNow;
                string accessToken = mAccounts.IssueAccessToken(account, mSettings.TokenLifetime, out DateTime expires);
                return Ok(new JObject
                {
                    ["access_token"] = accessToken,
                    ["token_type"] = "bearer",
                    ["expires_in"] = mSettings.TokenLifetime.ToString(CultureInfo.InvariantCulture),
                    ["refresh_token"] = refreshToken,
                    [".issued"] = issued.ToString("o", CultureInfo.InvariantCulture),
                    [".expires"] = new DateTimeOffset(expires).ToString("o", CultureInfo.InvariantCulture)
                });
            }
        }

        /// <summary>
        /// POST users: a new, not yet verified account, owner of a new organisation when the request
        /// names one; the confirmation mail goes out at once.
        /// </summary>
        private (int, JToken) SignUp(HttpContext ctx, JObject body)
        {
            string email = ResourceStore.GetString(body, "email")?.Trim();
            string password = ResourceStore.GetString(body, "password");
            if (string.IsNullOrEmpty(email))
            {
                return Error(400, ErrorCodes.RequiredInput, "The e-mail address is required.");
            }
            if (string.IsNullOrEmpty(password))
            {
                return Error(400, ErrorCodes.EmptyPassword, "The password is required.");
            }
            if (mAccounts.ByEmail(email) != null)
            {
                return Error(400, ErrorCodes.NonUniqueEmail, "The e-mail address is in use already.");
            }
            Account account = mAccounts.Add(email, password, mStore.NextTick());
            account.SetProfile(body);
            string organization = ResourceStore.GetString(body, "organizationName");
            if (!string.IsNullOrWhiteSpace(organization))
            {
                CreateOrganization(account, organization);
            }
            SendConfirmation(ctx, account);
            return Ok(account.ToResponse());
        }

        /// <summary>
        /// The users/* calls of a signed-in account.
        /// </summary>
        private async Task<(int, JToken)?> HandleUser(HttpContext ctx, string method, string path, Account caller)
        {
            if (method == "GET" && path == "users/me")
            {
                lock (mStore)
                {
                    return Ok(caller.ToResponse());
                }
            }
            if (method == "GET" && path == "users/resendconfirmation")
            {
                lock (mStore)
                {
                    if (caller.Verified == 1)
                    {
                        return Error(400, ErrorCodes.VerifiedUser, "The e-mail address is confirmed already.");
                    }
                    SendConfirmation(ctx, caller);
                    return (200, null);
                }
            }
            if (!(method == "PUT" && path.StartsWith("users/")) && !(method == "POST" && (path == "users/changeemail" || path == "users/changepassword")))
            {
                return null;
            }

            JObject body = await ReadJson(ctx) as JObject ?? new JObject();
            lock (mStore)
            {
                if (path == "users/changeemail")
                {
                    string newEmail = ResourceStore.GetString(body, "newEmail")?.Trim();
                    if (caller.Password != ResourceStore.GetString(body, "password"))
                    {
                        return Error(400, ErrorCodes.InvalidPassword, "The password is incorrect.");
                    }
                    if (string.IsNullOrEmpty(newEmail))
                    {
                        return Error(400, ErrorCodes.RequiredInput, "The new e-mail address is required.");
                    }
                    Account owner = mAccounts.ByEmail(newEmail);
                    if (owner != null && owner != caller)
                    {
                        return Error(400, ErrorCodes.NonUniqueEmail, "The e-mail address is in use already.");
                    }
                    caller.Email = newEmail;
                    Touch(caller);
                    return Ok(caller.ToResponse());
                }
                if (path == "users/changepassword")
                {
                    string newPassword = ResourceStore.GetString(body, "newPassword");
                    if (caller.Password != ResourceStore.GetString(body, "oldPassword"))
                    {
                        return Error(400, ErrorCodes.InvalidOldPassword, "The old password is incorrect.");
                    }
                    if (string.IsNullOrEmpty(newPassword))
                    {
                        return Error(400, ErrorCodes.EmptyPassword, "The new password is required.");
                    }
                    caller.Password = newPassword;
                    return (200, null);
                }

                // PUT users/{id}: the caller's own profile; the e-mail changes only through changeemail.
                if (!string.Equals(path.Substring("users/".Length), caller.Id, StringComparison.OrdinalIgnoreCase))
                {
                    return Error(403, ErrorCodes.InvalidResource, "Only the signed-in user's profile can be changed.");
                }
                caller.SetProfile(body);
                Touch(caller);
                return Ok(caller.ToResponse());
            }
        }

        /// <summary>
        /// Marks a change of the account, so users/me shows up in changedresources.
        /// </summary>
        private void Touch(Account account)
        {
            account.Tick = mStore.NextTick();
            account.Mtime = account.Tick;
        }

        /// <summary>
        /// The stand-in's mail goes to stdout, one line: MAIL confirm &lt;e-mail&gt; &lt;link&gt;.
        /// </summary>
        private void SendConfirmation(HttpContext ctx, Account account)
        {
            string token = mAccounts.IssueOneTimeToken(account, "confirm");
            Console.WriteLine("MAIL confirm " + account.Email + " " + BaseUrl(ctx) + "users/confirmemail?token=" + token);
        }
    }
}
