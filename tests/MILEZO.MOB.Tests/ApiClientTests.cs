/*
 * Exercises the farm API client end to end. A SimpleInjector container built from the core's
 * registrations resolves FarmApi, and its calls go over real HTTP to an ApiListener on the
 * loopback. The constructor seeds the settings table with the listener's URL and a token pair,
 * which the client then reads for its bearer header and its refresh. The listener records every
 * request and answers it through Answer, so each test checks both the parsed result and the exact
 * requests sent, in order. Setting mExpireFirstToken makes the listener reject the first token,
 * which drives the refresh-and-retry path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Error;
using MILEZO.MOB.Api.Farm.Farms;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.DB;
using MILEZO.MOB.Core.Dependency;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.DB.Helper;
using MOB.Common.Http;
using MOB.Common.TaskAction;
using Newtonsoft.Json.Linq;
using SimpleInjector;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The API client of MILEZO.MOB.Api (BaseMilezoApi through the farm API) over the framework's
    /// HttpService, built by a container of the core's own registrations, against a local listener
    /// that answers what each test needs.
    /// </summary>
    public class ApiClientTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, so the two database files of one test
        /// never meet another's; Dispose deletes it.
        /// </summary>
        readonly string mFolder = Directory.CreateTempSubdirectory("milezo-api").FullName;
        readonly ApiListener mServer;
        readonly Container mContainer = new Container();

        public ApiClientTests()
        {
            // Answer is an instance method, so the listener reads this instance's
            // mExpireFirstToken at the moment each request arrives.
            mServer = new ApiListener(Answer);

            // The core's registrations and the UI part's scheduler, with the database on a
            // temporary folder and a device in place of the Android one; the settings are set up
            // as CoreInitializer does it.
            DependencyCoreConfiguration.Configure(mContainer);
            mContainer.RegisterSingleton<ITaskSchedulerProvider, TaskSchedulerProvider>();
            // A singleton, so the settings written below and the API under test work on the same
            // two database files.
            mContainer.RegisterSingleton<IDatabaseService>(() => new DatabaseService(Path.Combine(mFolder, "local.db"), Path.Combine(mFolder, "merged.db")));
            mContainer.Register<IDeviceManager, TestDevice>();

            var settings = mContainer.GetInstance<ApplicationSettings>();
            // The order is needed: the schema is created first, then the settings are read,
            // overwritten, written back with Update and committed before any API call reads them.
            using (DatabaseUnitOfWork uow = mContainer.GetInstance<IDatabaseService>().CreateWritable(true))
            {
                DatabaseInitializer.Initialize(uow);
                CoreAppDB.InitializeDatabase(uow);
                settings.Initialize(uow.Db);
                settings.ServerUrl = mServer.Url;
                settings.AccessToken = "access-1";
                settings.RefreshToken = "refresh-1";
                // The expiry is stored as ticks an hour ahead, so the first call goes out with
                // access-1 and no refresh, as the farm list test checks with its single request.
                settings.TokenExpires = DateTimeOffset.UtcNow.AddHours(1).Ticks;
                settings.Update(uow.Db);
                uow.Commit();
            }
        }

        /// <summary>
        /// Stops the listener first, then disposes the container, then deletes the folder; the true
        /// argument makes the delete recursive, so the database files go with it.
        /// </summary>
        public void Dispose()
        {
            mServer.Dispose();
            mContainer.Dispose();
            Directory.Delete(mFolder, true);
        }

        /// <summary>
        /// Resolved from the container each time it is read.
        /// </summary>
        FarmApi Api => mContainer.GetInstance<FarmApi>();

        /// <summary>
        /// Builds a new HttpConfig on every read, so a test that changes its copy, such as
        /// NeedAuthentication, leaves the other tests untouched.
        /// </summary>
        HttpConfig Config => new HttpConfig { ServerUrl = mServer.Url };

        static readonly Guid OrganizationId = Guid.Parse("6f1d0c1e-8a34-4a57-9a43-1d5e8a0b7c01");

        /// <summary>Set to refuse the first token as an expired grant.</summary>
        bool mExpireFirstToken;

        /// <summary>
        /// What the listener answers: farms, the stored farm for a post, the status named by a farm
        /// id, a new token for a refresh.
        /// </summary>
        (int, string) Answer(ApiListener.Request request)
        {
            // Routes on method and path only, without the query, so "GET /farms" matches whatever
            // paging query the client appends.
            switch (request.Method + " " + request.Path)
            {
                case "GET /farms":
                    // Only the request carrying access-1 is refused; the retry with the refreshed
                    // token falls through to the farm page.
                    if (mExpireFirstToken && request.Authorization == "bearer access-1")
                    {
                        return (401, "{\"error\":\"invalid_grant\"}");
                    }
                    // These paging numbers and the organization id are read back and compared by
                    // the farm list test.
                    return (200, "{\"items\":[{\"id\":\"0b4c5a4e-8c59-4e0a-9b8a-1e2f3a4b5c6d\",\"name\":\"North farm\",\"organizationId\":\"" + OrganizationId + "\"}]," +
                                 "\"lastUpdatedTime\":638400000000000000,\"pageIndex\":0,\"pageCount\":3,\"totalCount\":7}");
                case "POST /farms":
                    // Echoes the sent id and name, looked up case-insensitively so property casing
                    // does not matter, and adds the code "F-1" as a stored value.
                    JObject sent = JObject.Parse(request.Body);
                    return (201, new JObject
                    {
                        ["id"] = sent.GetValue("id", StringComparison.OrdinalIgnoreCase),
                        ["name"] = sent.GetValue("name", StringComparison.OrdinalIgnoreCase),
                        ["code"] = "F-1"
                    }.ToString());
                case "GET /farms/400":
                    // A body in the server's error-list shape; the test expects its code and
                    // message to reach ErrData.
                    return (400, "{\"errors\":[{\"code\":1048580,\"message\":\"A resource with this id exists already.\",\"errtype\":1,\"strcode\":\"E100004\"}]}");
                case "GET /farms/401":
                    return (401, "{\"error\":\"invalid_grant\"}");
                case "GET /farms/403":
                    // The message is not checked; for a 403 the test only expects the client's
                    // forbidden error code.
                    return (403, "{\"errors\":[{\"code\":1048577,\"message\":\"ignored\",\"errtype\":1}]}");
                case "POST /oauth2/token":
                    // expires_in arrives as a string, with ISO-8601 issue and expiry times; after
                    // this answer the settings should hold access-2.
                    return (200, "{\"access_token\":\"access-2\",\"token_type\":\"bearer\",\"expires_in\":\"86399\",\"refresh_token\":\"refresh-2\"," +
                                 "\".issued\":\"" + DateTimeOffset.UtcNow.ToString("o") + "\",\".expires\":\"" + DateTimeOffset.UtcNow.AddDays(1).ToString("o") + "\"}");
                default:
                    // Any other route gets a 404 with an empty error list.
                    return (404, "{\"errors\":[]}");
            }
        }

        [Fact]
        public async Task FarmListReadsItsPageAndPagingWithTheSignedInToken()
        {
            // PageIndex 0 and PageSize 2500 must both appear in the request's query string.
            var result = await Api.Get(new FarmGetObjsParam { OrgId = OrganizationId.ToString(), PageIndex = 0, PageSize = 2500 }, Config, CancellationToken.None);

            Assert.True(result.IsSuccess, result.ToString());
            Assert.Equal("North farm", result.Data.Items.Single().Name);
            Assert.Equal((638400000000000000L, 0, 3, 7), (result.Data.LastUpdatedTime, result.Data.PageIndex, result.Data.PageCount, result.Data.TotalCount));

            // Single also proves that no token request came before the farm call.
            ApiListener.Request request = mServer.Requests.Single();
            Assert.Contains("organizationId=" + OrganizationId, request.Query);
            Assert.Contains("pageSize=2500", request.Query);
            Assert.Equal("bearer access-1", request.Authorization);
        }

        [Fact]
        public async Task FarmPostSendsTheFarmAsJsonAndReadsTheStoredFarm()
        {
            var id = Guid.NewGuid();

            var result = await Api.Post(new FarmRequestData { Id = id, Name = "South farm", OrganizationId = OrganizationId }, Config, CancellationToken.None);

            Assert.True(result.IsSuccess, result.ToString());
            Assert.Equal((id, "South farm", "F-1"), (result.Data.Id, result.Data.Name, result.Data.Code));
            ApiListener.Request request = mServer.Requests.Single();
            // StartsWith, because the content type may carry a charset after the media type.
            Assert.StartsWith("application/json", request.ContentType);
            JObject body = JObject.Parse(request.Body);
            Assert.Equal("South farm", (string)body.GetValue("name", StringComparison.OrdinalIgnoreCase));
            Assert.Equal(OrganizationId, (Guid)body.GetValue("organizationId", StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public async Task ErrorAnswersGiveTheServersErrorOrTheForbiddenCode()
        {
            // The id becomes the last path segment, so "400" and "403" select the listener's error
            // answers.
            var badRequest = await Api.GetById("400", Config, CancellationToken.None);
            var forbidden = await Api.GetById("403", Config, CancellationToken.None);

            Assert.True(badRequest.HasError);
            Assert.Equal((HttpStatusCode.BadRequest, ApiErrorCode.ApiServerResponseError), (badRequest.StatusCode, badRequest.ErrCode));
            var error = badRequest.ErrData.Errors.Single();
            Assert.Equal((1048580, "A resource with this id exists already."), (error.Code, error.Message));

            Assert.True(forbidden.HasError);
            Assert.Equal((HttpStatusCode.Forbidden, ApiErrorCode.ApiResponseForbiddenError), (forbidden.StatusCode, forbidden.ErrCode));
        }

        [Fact]
        public async Task RejectedTokenIsRefreshedOnceAndTheCallRepeated()
        {
            // Set before the call; the listener reads it on each request.
            mExpireFirstToken = true;

            var result = await Api.Get(new FarmGetObjsParam(), Config, CancellationToken.None);

            Assert.True(result.IsSuccess, result.ToString());
            Assert.Equal("North farm", result.Data.Items.Single().Name);
            // Null headers concatenate as empty strings, hence the trailing space on the refresh
            // POST, which carries no Authorization.
            Assert.Equal(new[] { "GET /farms bearer access-1", "POST /oauth2/token ", "GET /farms bearer access-2" },
                mServer.Requests.Select(r => r.Method + " " + r.Path + " " + r.Authorization));
            // The refresh is form-encoded and uses the stored refresh-1.
            Assert.Contains("grant_type=refresh_token&refresh_token=refresh-1", mServer.Requests[1].Body);
            // The new access token is stored in the settings singleton, not only used for the
            // retry.
            Assert.Equal("access-2", mContainer.GetInstance<ApplicationSettings>().AccessToken);
        }

        [Fact]
        public async Task CallWithoutATokenRefusedAsAnExpiredGrantGivesTheErrorWithoutARefresh()
        {
            HttpConfig config = Config;
            // Without authentication, the 401 invalid_grant must come back as
            // ApiOAuthInvalidGrantError; the single recorded request shows no token POST was made.
            config.NeedAuthentication = false;

            var result = await Api.GetById("401", config, CancellationToken.None);

            Assert.True(result.HasError, result.ToString());
            Assert.Equal((HttpStatusCode.Unauthorized, ApiErrorCode.ApiOAuthInvalidGrantError), (result.StatusCode, result.ErrCode));
            Assert.Equal(new[] { "GET /farms/401" }, mServer.Requests.Select(r => r.Method + " " + r.Path));
        }

        [Fact]
        public async Task RefreshCancelledByTheCallerKeepsTheSession()
        {
            // Cast to the concrete service to reach RefreshTokenExpired and RefreshAccessToken.
            var auth = (MILEZO.MOB.Core.Auth.MILEZOAuthService)mContainer.GetInstance<global::MOB.Common.Api.IApiAuthService>();
            bool expired = false;
            auth.RefreshTokenExpired += (s, e) => expired = true;

            // An already-cancelled token must throw before any request, and must not raise
            // RefreshTokenExpired, which would end the session.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => auth.RefreshAccessToken("access-1", new CancellationToken(true)));

            Assert.False(expired);
            Assert.Empty(mServer.Requests);
        }

        /// <summary>
        /// Stands in for the Android device manager with fixed values.
        /// </summary>
        sealed class TestDevice : IDeviceManager
        {
            public string OS => "Android";
            public string OSVersion => "9";
            public string Manufacturer => "Test";
            public string Model => "Test";
            public string DeviceId => "test-device";
        }
    }

    /// <summary>
    /// An HTTP listener on a free port of 127.0.0.1 that answers every request with what the
    /// test's function returns and keeps the requests it saw, in order.
    /// </summary>
    sealed class ApiListener : IDisposable
    {
        /// <summary>
        /// Authorization and ContentType are null when the request lacks those headers.
        /// </summary>
        public sealed record Request(string Method, string Path, string Query, string Authorization, string ContentType, string Body);

        readonly HttpListener mListener = new HttpListener();
        readonly Func<Request, (int, string)> mAnswer;
        readonly List<Request> mRequests = new List<Request>();

        public string Url { get; }

        /// <summary>
        /// Returns a copy taken under the lock, since Serve adds requests on another thread while
        /// tests enumerate.
        /// </summary>
        public List<Request> Requests { get { lock (mRequests) return mRequests.ToList(); } }

        public ApiListener(Func<Request, (int, string)> answer)
        {
            mAnswer = answer;
            // Port 0 lets the OS choose a free port; the probe is stopped so HttpListener can bind
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with "/".
            Url = $"http://127.0.0.1:{port}/";
            mListener.Prefixes.Add(Url);
            mListener.Start();
            // The serving loop runs on the thread pool without being awaited; the constructor
            // returns while the listener is already listening.
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContextAsync fails once Dispose closes the listener, which ends the loop.
                try { ctx = await mListener.GetContextAsync(); }
                catch (Exception) { return; }

                string body;
                // Reads the whole body before answering; for a GET this gives an empty string.
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                var request = new Request(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, ctx.Request.Url.Query,
                    ctx.Request.Headers["Authorization"], ctx.Request.ContentType, body);
                // Recorded before Answer runs, so Requests keeps arrival order even if Answer
                // throws.
                lock (mRequests) mRequests.Add(request);

                (int status, string text) = mAnswer(request);
                // Content length is set from the UTF-8 byte count, not the character count.
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Requests are served one at a time, because the next GetContextAsync waits until
                // this response is closed.
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Closing stops the listener and ends Serve through the failing GetContextAsync.
        /// </summary>
        public void Dispose() => mListener.Close();
    }
}
