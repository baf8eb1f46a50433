// Stand-in for the farm server: user accounts, their passwords and the bearer tokens issued to them, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace Server.Stub
{
    public class Account
    {
        public string Id;
        public string Email;
        public string Password;
        /// <summary>
        /// 0 pending, 1 verified (UserVerifyType).
        /// </summary>
        public int Verified;
        /// <summary>
        /// firstName, lastName, culture, unitSystem, gender, phone, fax, isSubscribe.
        /// </summary>
        public JObject Profile = new JObject();
        public long Ctime;
        public long Mtime;
        public long Tick;

        public static readonly string[] ProfileFields = { "firstName", "lastName", "culture", "unitSystem", "gender", "phone", "fax", "isSubscribe" };

        /// <summary>
        /// The UserResponseData the client reads.
        /// </summary>
        public JObject ToResponse()
        {
            var result = new JObject
            {
                ["id"] = Id,
                ["email"] = Email,
                ["verified"] = Verified,
                ["unitSystem"] = 0,
                ["isSubscribe"] = false
            };
            foreach (JProperty property in Profile.Properties())
            {
                result[property.Name] = property.Value.DeepClone();
            }
            result["ctime"] = Ctime;
            result["mtime"] = Mtime;
            result["lastUpdatedTime"] = Tick;
            return result;
        }

        /// <summary>
        /// Takes the profile fields that the request names.
        /// </summary>
        public void SetProfile(JObject body)
        {
            foreach (string field in ProfileFields)
            {
                JToken value = body.GetValue(field, StringComparison.OrdinalIgnoreCase);
                if (value != null && value.Type != JTokenType.Null)
                {
                    Profile[field] = value.DeepClone();
                }
            }
        }
    }

    /// <summary>
    /// Accounts and tokens. Callers hold the store's lock.
    /// </summary>
    public class Accounts
    {
        private readonly List<Account> mAccounts = new List<Account>();
        private readonly Dictionary<string, (string UserId, DateTime Expires)> mAccessTokens = new Dictionary<string, (string, DateTime)>();
        private readonly Dictionary<string, string> mRefreshTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, (string Purpose, string UserId)> mOneTimeTokens = new Dictionary<string, (string, string)>();

        public Account ByEmail(string email)
        {
            return email == null ? null : mAccounts.FirstOrDefault(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        public Account ById(string id)
        {
            return mAccounts.FirstOrDefault(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        public Account Add(string email, string password, long tick)
        {
            var account = new Account { Id = Guid.NewGuid().ToString(), Email = email, Password = password, Ctime = tick, Mtime = tick, Tick = tick };
            mAccounts.Add(account);
            return account;
        }

        public string IssueAccessToken(Account account, int lifetimeSeconds, out DateTime expires)
        {
            string token = NewToken();
            expires = DateTime.UtcNow.AddSeconds(lifetimeSeconds);
            mAccessTokens[token] = (account.Id, expires);
            return token;
        }

        public string IssueRefreshToken(Account account)
        {
            string token = NewToken();
            mRefreshTokens[token] = account.Id;
            return token;
        }

        public Account ByRefreshToken(string token)
        {
            return token != null && mRefreshTokens.TryGetValue(token, out string userId) ? ById(userId) : null;
        }

        /// <summary>
        /// The account of a live access token; expired tells a known but outdated token apart.
        /// </summary>
        public Account ByAccessToken(string token, out bool expired)
        {
            expired = false;
            if (token == null || !mAccessTokens.TryGetValue(token, out var issued))
            {
                return null;
            }
            if (issued.Expires < DateTime.UtcNow)
            {
                expired = true;
                return null;
            }
            return ById(issued.UserId);
        }

        /// <summary>
        /// Tokens for a single use: the e-mail confirmation link and the report download.
        /// </summary>
        public string IssueOneTimeToken(Account account, string purpose)
        {
            string token = NewToken();
            mOneTimeTokens[token] = (purpose, account.Id);
            return token;
        }

        public Account UseOneTimeToken(string token, string purpose)
        {
            if (token == null || !mOneTimeTokens.TryGetValue(token, out var issued) || issued.Purpose != purpose)
            {
                return null;
            }
            mOneTimeTokens.Remove(token);
            return ById(issued.UserId);
        }

        private static string NewToken()
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
