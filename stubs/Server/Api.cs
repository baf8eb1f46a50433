// Stand-in for the farm server: request dispatch, sign-in check and the generic resource API (list, get, post, put, delete).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server.Stub
{
    /// <summary>
    /// Error codes as the client's error helpers decode them: platform Shared (1) in bits 20 and up,
    /// the plugin in bits 12 to 19 (0 SharedCoreErrorCode, 1 SharedMainErrorCode), then the value.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// Serves a small JSON HTTP API and builds its error codes by adding a value to a base that
        /// sets bit 20, plus bit 12 for the second group. Handle lowercases the path and joins its
        /// non-empty segments with single slashes, then reads the query into a case-insensitive
        /// map. It first tries the routes that need no sign-in, then resolves the bearer token to
        /// an account and tries the special routes, then the generic ones; a path that none of them
        /// takes gets 404. A plain collection path takes GET as a paged list and POST as a create,
        /// while a collection path plus one id segment takes GET, PUT or DELETE. The store and the
        /// accounts are read and changed only inside lock (mStore), and request bodies are read
        /// before the lock is taken. A body that is not valid JSON gives 400, and any other
        /// exception gives 500 if the response has not started yet.
        /// </summary>
        private const int Core = 1 << 20;
        private const int Main = (1 << 20) + (1 << 12);

        public const int InternalServer = Core + 1;
        public const int InvalidResource = Core + 2;
        public const int DuplicateEntity = Core + 4;
        public const int InvalidModel = Core + 8;
        public const int RequiredInput = Core + 203;
        public const int EmailNotFound = Main + 32;
        public const int NonUniqueEmail = Main + 34;
        public const int InvalidConfirmEmailToken = Main + 38;
        public const int VerifiedUser = Main + 40;
        public const int InvalidPassword = Main + 41;
        public const int InvalidOldPassword = Main + 42;
        public const int EmptyPassword = Main + 43;
        public const int InvalidToken = Main + 65;
        public const int DuplicateAttachment = Main + 601;
        public const int NoFileInAttachment = Main + 604;
    }

    public partial class Api
    {
        /// <summary>
        /// List query parameters that are not field filters.
        /// </summary>
        private static readonly HashSet<string> ListParameters = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "lastUpdated", "pageIndex", "pageSize", "showTotal" };

        /// <summary>
        /// changedresources names whose context id is an organisation (the others take a farm).
        /// </summary>
        private static readonly HashSet<string> OrganizationResources = new HashSet<string> { "farms/members", "organizations/users", "roles/permissions/me" };

        private readonly Settings mSettings;
        private readonly ResourceStore mStore = new ResourceStore();
        private readonly Accounts mAccounts = new Accounts();

        public Api(Settings settings)
        {
            mSettings = settings;
            lock (mStore)
            {
                // The seeded account: verified, owner of one organisation, so a test can sign in at once.
                Account account = mAccounts.Add(settings.Email, settings.Password, mStore.NextTick());
                account.Verified = 1;
                account.Profile["firstName"] = settings.Email.Split('@')[0];
                account.Profile["culture"] = "en-US";
                CreateOrganization(account, settings.Organization);
            }
        }

        public async Task Handle(HttpContext ctx)
        {
            string path = string.Join("/", (ctx.Request.Path.Value ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries)).ToLowerInvariant();
            var query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in ctx.Request.Query)
            {
                query[pair.Key] = pair.Value.ToString();
            }

            try
            {
                if (await HandleAnonymous(ctx, path, query))
                {
                    return;
                }

                Account caller;
                string error;
                lock (mStore)
                {
                    caller = Authenticate(ctx, out error);
                }
                if (caller == null)
                {
                    await Write(ctx, AuthError(401, error, error == "invalid_request" ? "The bearer token is missing." : "The access token is invalid or has expired."));
                    return;
                }

                if (!await HandleSpecial(ctx, path, query, caller) && !await HandleResource(ctx, path, query, caller))
                {
                    await Write(ctx, Error(404, ErrorCodes.InvalidResource, "No such resource: " + ctx.Request.Method + " " + path));
                }
            }
            catch (JsonReaderException ex)
            {
                await Write(ctx, Error(400, ErrorCodes.InvalidModel, "The body is not valid JSON: " + ex.Message));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                if (!ctx.Response.HasStarted)
                {
                    await Write(ctx, Error(500, ErrorCodes.InternalServer, ex.Message));
                }
            }
        }

        /// <summary>
        /// The account of the request's "bearer" token. error is invalid_request without a token and
        /// invalid_grant for an unknown or expired one (the client refreshes its token on that).
        /// </summary>
        private Account Authenticate(HttpContext ctx, out string error)
        {
            string header = ctx.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase))
            {
                error = "invalid_request";
                return null;
            }
            error = "invalid_grant";
            return mAccounts.ByAccessToken(header.Substring(7).Trim(), out _);
        }

        #region Generic resources
        private async Task<bool> HandleResource(HttpContext ctx, string path, Dictionary<string, string> query, Account caller)
        {
            string method = ctx.Request.Method;
            (int, JToken) result;
            if (ResourceStore.Paths.Contains(path))
            {
                if (method == "GET")
                {
                    lock (mStore)
                    {
                        result = Ok(List(path, query, caller));
                    }
                }
                else if (method == "POST" && path != "organizations/users/me")
                {
                    JToken body = await ReadJson(ctx);
                    lock (mStore)
                    {
                        result = Post(path, body, caller);
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                int slash = path.LastIndexOf('/');
                if (slash < 0 || !ResourceStore.Paths.Contains(path.Substring(0, slash)) || !(method == "GET" || method == "PUT" || method == "DELETE"))
                {
                    return false;
                }
                string collection = path.Substring(0, slash);
                string id = path.Substring(slash + 1);
                JToken body = method == "PUT" ? await ReadJson(ctx) : null;
                lock (mStore)
                {
                    Entry entry = mStore.Find(collection, id);
                    if (entry == null)
                    {
                        result = Error(404, ErrorCodes.InvalidResource, "No " + collection + " with id " + id);
                    }
                    else if (method == "GET")
                    {
                        result = Ok(WithAttachments(collection, entry));
                    }
                    else if (method == "PUT")
                    {
                        if (!(body is JObject data))
                        {
                            result = Error(400, ErrorCodes.InvalidModel, "A JSON object is expected.");
                        }
                        else
                        {
                            mStore.Update(entry, data, caller.Id);
                            SetDefaults(collection, entry.Data);
                            result = Ok(WithAttachments(collection, entry));
                        }
                    }
                    else
                    {
                        mStore.Delete(entry, ParseLong(query, "mtime"), caller.Id);
                        result = (200, null);
                    }
                }
            }
            await Write(ctx, result);
            return true;
        }

        /// <summary>
        /// A page of the records changed after lastUpdated that match every other query parameter,
        /// as ResponseDataContainer: lastUpdatedTime is the tick to send as lastUpdated next time,
        /// pageCount is at least 1.
        /// </summary>
        private JObject List(string path, Dictionary<string, string> query, Account caller)
        {
            long lastUpdated = ParseLong(query, "lastUpdated") ?? 0;
            // An empty parameter (organizationId= of a user-wide list) filters nothing, as a server binds it to null.
            var filters = query.Where(q => !ListParameters.Contains(q.Key) && q.Value != "").ToList();
            List<Entry> entries = Scoped(path, caller)
                .Where(e => e.Tick > lastUpdated && filters.All(f => ResourceStore.Matches(e.Data, f.Key, f.Value)))
                .OrderBy(e => e.Tick)
                .ToList();

            int pageIndex = (int)(ParseLong(query, "pageIndex") ?? 0);
            int pageSize = (int)(ParseLong(query, "pageSize") ?? 0);
            if (pageSize <= 0)
            {
                pageSize = Math.Max(entries.Count, 1);
            }
            return new JObject
            {
                ["items"] = new JArray(entries.Skip(pageIndex * pageSize).Take(pageSize).Select(e => e.Data.DeepClone())),
                ["lastUpdatedTime"] = mStore.LastTick,
                ["pageIndex"] = pageIndex,
                ["pageCount"] = Math.Max(1, (entries.Count + pageSize - 1) / pageSize),
                ["totalCount"] = entries.Count
            };
        }

        /// <summary>
        /// Creates the record; an array body (light inputs) saves each item, updating those whose id
        /// is stored already, and answers the array.
        /// </summary>
        private (int, JToken) Post(string path, JToken body, Account caller)
        {
            if (body is JArray array)
            {
                var saved = new JArray();
                foreach (JObject item in array.OfType<JObject>())
                {
                    Entry existing = mStore.Find(path, ResourceStore.GetString(item, "id"));
                    if (existing != null)
                    {
                        mStore.Update(existing, item, caller.Id);
                    }
                    else
                    {
                        existing = mStore.Create(path, item, caller.Id);
                    }
                    saved.Add(existing.Data.DeepClone());
                }
                return Ok(saved);
            }
            if (!(body is JObject data))
            {
                return Error(400, ErrorCodes.InvalidModel, "A JSON object is expected.");
            }
            Entry entry = mStore.Create(path, data, caller.Id);
            if (entry == null)
            {
                return Error(400, ErrorCodes.DuplicateEntity, "A resource with this id exists already.");
            }
            SetDefaults(path, entry.Data);
            if (new[] { "broiler/", "turkey/", "duck/", "layercommercial/", "production/" }.Any(path.StartsWith) && ResourceStore.GetString(entry.Data, "sourceType") == null)
            {
                // A production record posted without its source was entered in the app (SourceType FarmBookPro).
                ResourceStore.Set(entry.Data, "sourceType", 1);
            }
            if (path == "organizations/users" && ResourceStore.GetString(entry.Data, "userId") == null && mAccounts.ByEmail(ResourceStore.GetString(entry.Data, "email")) is Account member)
            {
                // A member invited by the e-mail address of an account is that account's member.
                ResourceStore.Set(entry.Data, "userId", member.Id);
            }
            if (path == "feedmanagement/orders")
            {
                JoinSupplier(entry);
                SetOrderStatus(entry, OrderOrdered);
            }
            return Ok(entry);
        }

        /// <summary>
        /// The records of a path that the caller may see: the organisations it belongs to (through
        /// its organisation-user records, by user id or e-mail), their farms, its own access rights;
        /// every other path is filtered by its query parameters only.
        /// </summary>
        private IEnumerable<Entry> Scoped(string path, Account caller)
        {
            List<Entry> memberships = mStore.All("organizations/users")
                .Where(e => ResourceStore.Matches(e.Data, "userId", caller.Id)
                    || string.Equals(ResourceStore.GetString(e.Data, "email"), caller.Email, StringComparison.OrdinalIgnoreCase))
                .ToList();
            var live = memberships.Where(e => !ResourceStore.Matches(e.Data, "isDeleted", "True")).ToList();
            var organizationIds = new HashSet<string>(live.Select(e => ResourceStore.GetString(e.Data, "organizationId")).Where(id => id != null), StringComparer.OrdinalIgnoreCase);
            var memberIds = new HashSet<string>(live.Select(e => ResourceStore.GetString(e.Data, "id")), StringComparer.OrdinalIgnoreCase);

            switch (path)
            {
                case "organizations/users/me":
                    return memberships;
                case "organizations":
                    return mStore.All(path).Where(e => organizationIds.Contains(ResourceStore.GetString(e.Data, "id")));
                case "farms":
                    return mStore.All(path).Where(e => organizationIds.Contains(ResourceStore.GetString(e.Data, "organizationId") ?? ""));
                case "accessrights":
                    return mStore.All(path).Where(e => memberIds.Contains(ResourceStore.GetString(e.Data, "orgUserId") ?? ""));
                default:
                    return mStore.All(path);
            }
        }

        /// <summary>
        /// A new organisation with the account as its owner (userType 0 Owner, status 1 Accepted).
        /// </summary>
        private void CreateOrganization(Account account, string name)
        {
            Entry organization = mStore.Create("organizations", new JObject { ["name"] = name, ["email"] = account.Email }, account.Id);
            mStore.Create("organizations/users", new JObject
            {
                ["organizationId"] = organization.Data["id"],
                ["userId"] = account.Id,
                ["email"] = account.Email,
                ["firstName"] = account.Profile["firstName"],
                ["lastName"] = account.Profile["lastName"],
                ["userType"] = 0,
                ["status"] = 1
            }, account.Id);
        }
        #endregion Generic resources

        #region HTTP helpers
        private static (int, JToken) Ok(JToken body) => (200, body);

        private static (int, JToken) Ok(Entry entry) => (200, entry.Data.DeepClone());

        /// <summary>
        /// ApiErrorData: { errors: [ ErrorInfo ] }.
        /// </summary>
        private static (int, JToken) Error(int status, int code, string message)
        {
            var info = new JObject
            {
                ["code"] = code,
                ["message"] = message,
                ["errtype"] = 1,
                ["strcode"] = "E" + code.ToString("X6")
            };
            return (status, new JObject { ["errors"] = new JArray(info) });
        }

        /// <summary>
        /// OAuth error body; the description goes under both spellings the client's reader may use.
        /// </summary>
        private static (int, JToken) AuthError(int status, string error, string description)
        {
            return (status, new JObject { ["error"] = error, ["error_description"] = description, ["errorDescription"] = description });
        }

        private static async Task Write(HttpContext ctx, (int Status, JToken Body) result)
        {
            ctx.Response.StatusCode = result.Status;
            if (result.Body != null)
            {
                ctx.Response.ContentType = "application/json; charset=utf-8";
                await ctx.Response.WriteAsync(result.Body.ToString(Formatting.None));
            }
        }

        /// <summary>
        /// The body as JSON, null when empty. Dates stay text and numbers keep their digits.
        /// </summary>
        private static async Task<JToken> ReadJson(HttpContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
            {
                return Parse(await reader.ReadToEndAsync());
            }
        }

        private static JToken Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
            {
                return JToken.ReadFrom(reader);
            }
        }

        private static long? ParseLong(Dictionary<string, string> query, string name)
        {
            return query.TryGetValue(name, out string text) && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : null;
        }

        private static string BaseUrl(HttpContext ctx)
        {
            return ctx.Request.Scheme + "://" + ctx.Request.Host + "/";
        }
        #endregion HTTP helpers
    }
}
