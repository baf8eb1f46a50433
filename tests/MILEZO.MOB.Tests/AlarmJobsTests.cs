using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Droid;
using MILEZO.MOB.Plugins.Alarms.Core;
using MILEZO.MOB.Plugins.Alarms.Core.Details;
using MILEZO.MOB.Plugins.Alarms.Core.LeftMenu;
using MILEZO.MOB.Plugins.Alarms.Core.Overview;
using MILEZO.MOB.Plugins.Main.Core.Users.SignIn;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries;
using MOB.Common.DB;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The alarm jobs (ALARM-01..03) through the alarm controllers as the app joins them: the alarm UI
    /// plugin creates the alarm core, whose loaders fill the farm's alarms (demo file or server).
    /// </summary>
    [Collection("demo app")]
    public class AlarmJobsTests
    {
        readonly DemoApp mApp;

        public AlarmJobsTests(DemoApp app) => mApp = app;

        static T Ok<T>(Task<T> task) where T : MilezoEventArgs
        {
            T result = task.GetAwaiter().GetResult();
            Assert.False(result.HasError, result.ErrData?.ToString());
            return result;
        }

        [Fact]
        public void TheDemoFarmsOpenAlarmsShowInTheOverviewWithTheirCountInTheLeftMenu()
        {
            // The left menu asks the plugins for an Alarm row, and the push notification for its entry.
            var host = mApp.Get<PluginHost>();
            Assert.Contains(PluginEntryType.Alarm, host.Plugins[AlarmPlugin.PLUGIN_NAME].GetMenuEntries());
            Assert.NotNull(host.FindEntry(PluginEntryType.Alarm));

            List<AlarmOverviewData> alarms = Ok(mApp.Get<AlarmOverviewController>().GetData()).Data;
            Assert.Equal(new[] { ("High temperature", "House 1 (Broiler)") }, alarms.Select(a => (a.Title, a.Where)));
            Assert.Equal(1, Ok(mApp.Get<AlarmViewController>().GetActiveAlarmCount()).Data);
        }

        [Fact]
        public void OneAlarmsDetailsOpen()
        {
            string id = Ok(mApp.Get<AlarmOverviewController>().GetData()).Data.First().Id;

            var details = Ok(mApp.Get<AlarmDetailController>().GetData(id)).Data;
            Assert.Equal("House 1 (Broiler)", details.Properties.Single(p => p.Metadata.Id == "where").GetDisplay());
            Assert.Equal("High temperature", details.Properties.Single(p => p.Metadata.Id == "title").GetDisplay());
        }

        [Fact]
        public void AlarmsLoadedFromTheServerShowInTheOverviewWithTheOpenCount()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                // The account's farm and its device's alarms, on the server before the phone signs in.
                string token = (string)Send(http, HttpMethod.Post, "oauth2/token", null, new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["grant_type"] = "password", ["username"] = server.Email, ["password"] = server.Password, ["client_id"] = "test"
                }))["access_token"];
                string organizationId = (string)Send(http, HttpMethod.Get, "organizations", token)["items"][0]["id"];
                string farmId = Guid.NewGuid().ToString();
                Send(http, HttpMethod.Post, "farms", token, Json(new JObject
                {
                    ["id"] = farmId, ["name"] = "Hill farm", ["organizationId"] = organizationId, ["farmType"] = 0, ["timezoneId"] = "UTC", ["country"] = "DE"
                }));
                foreach (var (title, state) in new[] { ("Low water consumption", 0), ("Feed silo empty", 0), ("High temperature", 1) })
                {
                    Send(http, HttpMethod.Post, "alarms", token, Json(new JObject
                    {
                        ["id"] = Guid.NewGuid().ToString(), ["farmId"] = farmId, ["title"] = title, ["category"] = 135, ["type"] = 0, ["state"] = state
                    }));
                }

                string folder = Directory.CreateTempSubdirectory("milezo-alarms").FullName;
                try
                {
                    string[] app = (string[])IsolatedLoadContext.Run(typeof(AlarmJobsApp), nameof(AlarmJobsApp.Run), server.Url, server.Email, server.Password, folder);

                    Assert.Equal(new[] { "2", "Feed silo empty @ Hill farm", "Low water consumption @ Hill farm" }, app);
                }
                finally
                {
                    try { Directory.Delete(folder, true); } catch (IOException) { }
                }
            }
        }

        static JToken Send(HttpClient http, HttpMethod method, string path, string token, HttpContent content = null)
        {
            var request = new HttpRequestMessage(method, path) { Content = content };
            if (token != null) request.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
            HttpResponseMessage response = http.Send(request);
            string text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            Assert.True(response.IsSuccessStatusCode, method + " " + path + ": " + text);
            return JToken.Parse(text);
        }

        static HttpContent Json(JObject body) => new StringContent(body.ToString(), Encoding.UTF8, "application/json");
    }

    /// <summary>
    /// The app as the Android system starts it, signed in to the server through its sign-in
    /// controller; its data loading fetches the farm's alarms. Runs in an IsolatedLoadContext.
    /// </summary>
    public static class AlarmJobsApp
    {
        /// <summary>
        /// Answers the left menu's open-alarm count and the overview's rows ("title @ where").
        /// </summary>
        public static string[] Run(string serverUrl, string email, string password, string folder)
        {
            var work = new BlockingCollection<Action>();
            new Thread(() =>
            {
                while (!work.IsCompleted)
                {
                    if (work.TryTake(out Action action, 20)) action();
                    else AndroidHost.RunPending();
                }
            }) { IsBackground = true }.Start();
            void OnUiThread(Action action)
            {
                var done = new ManualResetEventSlim();
                work.Add(() => { try { action(); } finally { done.Set(); } });
                done.Wait();
            }

            try
            {
                OnUiThread(() =>
                {
                    AndroidHost.DataDirectory = folder;
                    AndroidHost.AssetsDirectory = Path.Combine(Repository.Root, "033_MILEZOMOBDroid", "Assets");
                    AndroidHost.Start(typeof(MainApplication));
                });
                var container = AppState.Instance.Container;
                var settings = container.GetInstance<ApplicationSettings>();
                IDatabaseService db = container.GetInstance<IDatabaseService>();
                using (DatabaseUnitOfWork uow = db.CreateWritable(true))
                {
                    settings.ServerUrl = serverUrl;
                    settings.Update(uow.Db);
                    uow.Commit();
                }

                var connection = container.GetInstance<ConnectionManager>();
                MilezoEventArgs signIn = container.GetInstance<SignInController>().SignIn(email, password, true).GetAwaiter().GetResult();
                if (signIn.HasError) return new[] { signIn.ToString() };
                for (var watch = Stopwatch.StartNew(); connection.State.Name != ConnectionStateType.ConnectedOnline; Thread.Sleep(200))
                {
                    if (watch.Elapsed.TotalSeconds > 60) throw new TimeoutException("Waited in vain for the online state");
                }

                var count = container.GetInstance<AlarmViewController>().GetActiveAlarmCount().GetAwaiter().GetResult();
                var overview = container.GetInstance<AlarmOverviewController>().GetData().GetAwaiter().GetResult();
                return new[] { count.Data.ToString() }
                    .Concat(overview.Data.Select(a => a.Title + " @ " + a.Where).OrderBy(a => a)).ToArray();
            }
            finally
            {
                OnUiThread(AndroidHost.Stop);
                work.CompleteAdding();
            }
        }
    }
}
