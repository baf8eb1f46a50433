using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MOB.Common.DB;
using Newtonsoft.Json.Linq;
using Xunit;
using static MILEZO.MOB.Tests.ServerRequests;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// A sync job end to end against the farm server stand-in: sign-in and data loading through the
    /// app's connection manager, then a house recorded on the phone and uploaded by the sync service.
    /// </summary>
    public class SyncJobTests
    {
        [Fact]
        public void SignInLoadsTheServersFarmAndANewHouseIsUploadedBySync()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                // The account's farm, made on the server before the phone signs in.
                string token = AccessToken(http, server);
                string farmId = NewFarm(http, token, "Hill farm");

                string folder = Directory.CreateTempSubdirectory("milezo-sync").FullName;
                try
                {
                    string[] answers = (string[])IsolatedLoadContext.Run(typeof(SyncJobApp), nameof(SyncJobApp.Run), server.Url, server.Email, server.Password, folder);

                    Assert.Equal(new[] { "signed in", farmId, "" }, answers.Take(3));
                    JToken house = Send(http, HttpMethod.Get, "locations?farmId=" + farmId, token)["items"].Single();
                    Assert.Equal((answers[3], answers[4]), ((string)house["id"], (string)house["name"]));

                    // A relaunch of the signed-in app reloads its data and goes online by itself.
                    Assert.Equal("ConnectedOnline", IsolatedLoadContext.Run(typeof(SyncJobApp), nameof(SyncJobApp.Relaunch), folder));
                }
                finally
                {
                    try { Directory.Delete(folder, true); } catch (IOException) { }
                }
            }
        }
    }

    /// <summary>
    /// Requests to the farm server stand-in, for what a test puts on the server before the phone
    /// signs in and for what it finds there afterwards.
    /// </summary>
    static class ServerRequests
    {
        /// <summary>Sends the request, with the access token if there is one; fails on an error answer, else answers its JSON.</summary>
        public static JToken Send(HttpClient http, HttpMethod method, string path, string token, HttpContent content = null)
        {
            var request = new HttpRequestMessage(method, path) { Content = content };
            if (token != null) request.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
            HttpResponseMessage response = http.Send(request);
            string text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            Assert.True(response.IsSuccessStatusCode, method + " " + path + ": " + text);
            return JToken.Parse(text);
        }

        public static HttpContent Json(JObject body) => new StringContent(body.ToString(), Encoding.UTF8, "application/json");

        /// <summary>The access token of the server's seeded account.</summary>
        public static string AccessToken(HttpClient http, RunningServer server)
        {
            return (string)Send(http, HttpMethod.Post, "oauth2/token", null, new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password", ["username"] = server.Email, ["password"] = server.Password, ["client_id"] = "test"
            }))["access_token"];
        }

        /// <summary>A new farm of the account's first organization; answers the farm's id.</summary>
        public static string NewFarm(HttpClient http, string token, string name)
        {
            string organizationId = (string)Send(http, HttpMethod.Get, "organizations", token)["items"][0]["id"];
            string farmId = Guid.NewGuid().ToString();
            Send(http, HttpMethod.Post, "farms", token, Json(new JObject
            {
                ["id"] = farmId, ["name"] = name, ["organizationId"] = organizationId, ["farmType"] = 0, ["timezoneId"] = "UTC", ["country"] = "DE"
            }));
            return farmId;
        }
    }

    /// <summary>
    /// The app as the Android system starts it, in a data folder of its own, signed in to the
    /// server through its connection manager; then a house added on the farm setup screen's
    /// controller, left to the sync service to upload. Runs in an IsolatedLoadContext.
    /// </summary>
    public static class SyncJobApp
    {
        /// <summary>
        /// Answers "signed in" (or the sign-in error), the selected farm, the changes left in the
        /// queue with their errors, and the house's id and name.
        /// </summary>
        public static string[] Run(string serverUrl, string email, string password, string folder)
        {
            using (var app = new InProcessApp(folder))
            {
                var container = app.Container;
                var settings = container.GetInstance<ApplicationSettings>();
                IDatabaseService db = container.GetInstance<IDatabaseService>();
                app.SetServerUrl(serverUrl);

                // Sign-in runs on to the data loading and ends online, where the sync service runs.
                MilezoEventArgs signIn = app.SignInAndWaitUntilOnline(email, password);
                if (signIn.HasError) return new[] { signIn.ToString() };

                var houses = container.GetInstance<HouseAddController>();
                var house = houses.GetData().GetAwaiter().GetResult().Data;
                MilezoEventArgs saved = houses.SetData(house).GetAwaiter().GetResult();
                if (!saved.IsSuccess) throw new InvalidOperationException("The house was not saved: " + saved);

                // An uploaded change leaves the queue; a failed one stays with its error.
                List<MasterChangeInfo> Queued()
                {
                    using (DatabaseUnitOfWork uow = db.CreateReadable()) return uow.Db.Connection.Table<MasterChangeInfo>().ToList();
                }
                InProcessApp.WaitUntil(() => Queued().All(c => c.Status != (int)ChangesStatus.Pending), "the upload");
                string left = string.Join("; ", Queued().Select(c => c.ResourceType + ": " + c.ErrorMessage));
                return new[] { "signed in", settings.SelectedFarm, left, house.Model.Id, house.Model.Name };
            }
        }

        /// <summary>
        /// Starts the app again on the data folder of a signed-in run, as tapping its icon does, and
        /// answers the state the connection manager reaches without a new sign-in.
        /// </summary>
        public static string Relaunch(string folder)
        {
            using (var app = new InProcessApp(folder, launchMainActivity: true))
            {
                var connection = app.Container.GetInstance<ConnectionManager>();
                InProcessApp.WaitUntil(() => connection.State.Name == ConnectionStateType.ConnectedOnline, "the online state");
                return connection.State.Name.ToString();
            }
        }
    }

    /// <summary>
    /// Loads the test assembly and the app's parts once more, in a load context of their own, so
    /// that the app's process-wide singletons (AppState, the Android host, the permission and locale
    /// helpers) are not those of the demo app that other tests run in this process.
    /// </summary>
    sealed class IsolatedLoadContext : AssemblyLoadContext
    {
        readonly string mFolder = Path.GetDirectoryName(typeof(IsolatedLoadContext).Assembly.Location);

        IsolatedLoadContext() : base("isolated app")
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(mFolder, name.Name + ".dll");
            return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }

        /// <summary>Calls the static method of the type's copy in a new context.</summary>
        public static object Run(Type type, string method, params object[] args)
        {
            var context = new IsolatedLoadContext();
            using (context.EnterContextualReflection())
            {
                try
                {
                    return context.LoadFromAssemblyPath(type.Assembly.Location).GetType(type.FullName).GetMethod(method).Invoke(null, args);
                }
                catch (TargetInvocationException e)
                {
                    throw new Xunit.Sdk.XunitException(e.InnerException.ToString());
                }
            }
        }
    }
}
