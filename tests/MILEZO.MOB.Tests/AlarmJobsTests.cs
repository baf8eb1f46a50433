using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Alarms.Core;
using MILEZO.MOB.Plugins.Alarms.Core.Details;
using MILEZO.MOB.Plugins.Alarms.Core.LeftMenu;
using MILEZO.MOB.Plugins.Alarms.Core.Overview;
using MILEZO.MOB.UI.Plugins.Entries;
using Newtonsoft.Json.Linq;
using Xunit;
using static MILEZO.MOB.Tests.ServerRequests;
using static MILEZO.MOB.Tests.ControllerResults;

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
                string token = AccessToken(http, server);
                string farmId = NewFarm(http, token, "Hill farm");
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
                    string[] answers = (string[])IsolatedLoadContext.Run(typeof(AlarmJobsApp), nameof(AlarmJobsApp.Run), server.Url, server.Email, server.Password, folder);

                    Assert.Equal(new[] { "2", "Feed silo empty @ Hill farm", "Low water consumption @ Hill farm" }, answers);
                }
                finally
                {
                    try { Directory.Delete(folder, true); } catch (IOException) { }
                }
            }
        }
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
            using (var app = new InProcessApp(folder))
            {
                var container = app.Container;
                app.SetServerUrl(serverUrl);

                MilezoEventArgs signIn = app.SignInAndWaitUntilOnline(email, password);
                if (signIn.HasError) return new[] { signIn.ToString() };

                var count = container.GetInstance<AlarmViewController>().GetActiveAlarmCount().GetAwaiter().GetResult();
                var overview = container.GetInstance<AlarmOverviewController>().GetData().GetAwaiter().GetResult();
                return new[] { count.Data.ToString() }
                    .Concat(overview.Data.Select(a => a.Title + " @ " + a.Where).OrderBy(a => a)).ToArray();
            }
        }
    }
}
