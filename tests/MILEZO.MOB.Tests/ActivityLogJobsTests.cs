/*
 * Records farm activities (visits, alarms, hardware issues) through their add and edit controllers
 * on the shared demo app, checks that each shows in the activity log overview with a pending
 * create change, corrects it and deletes it again. The second class drives a running app through
 * the demo sign-in to the activity log screen. It checks that each category filter shows rows with
 * a single icon, and that the three filters together add up to every row of the unfiltered log.
 * Each record made by the first class is deleted at the end, so its id leaves the log again.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Alarms;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.HardwareIssues;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers;
using Xunit;
using FarmLogType = MILEZO.Shared.Plugins.Main.Farm.ActivityCategoryType;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The activity log jobs: farm activities recorded, corrected and deleted through
    /// their controllers on the demo farm (the power failure is in ControllerJobsTests), and the
    /// log's category filters on the running app.
    /// </summary>
    [Collection("demo app")]
    public class ActivityLogJobsTests
    {
        readonly DemoApp mApp;

        public ActivityLogJobsTests(DemoApp app) => mApp = app;

        /// <summary>
        /// Records the activity for the selected farm, finds it among the farm records of the
        /// activity log with its change queued, corrects its description and deletes it.
        /// </summary>
        void RecordCorrectAndDelete<T>(IFarmActivityAddController<T> add, IFarmActivityEditController<T> edit, string resource)
            where T : class, IModel, new()
        {
            // The form comes prefilled for the farm selected in ApplicationSettings; its model id
            // is read only after SetData has stored it.
            ModelData<T> form = Ok(add.GetData(mApp.Get<ApplicationSettings>().SelectedFarm)).Data;
            form.GetProperty("description").Value = "Fan 3 stopped";
            MasterChangeInfo change = Ok(add.SetData(form)).Data;
            string id = form.Model.Id;

            // Single fails the test if the new record is missing or listed twice; its log row must
            // carry the farm category, the resource path passed in and the demo farm's name.
            var logged = Ok(mApp.Get<ActivityLogOverviewController>().GetData()).Data.Single(r => r.ActivityLog.Id == id).ActivityLog;
            Assert.Equal(((int)FarmLogType.Farm, resource, "Demo Farm"), (logged.CategoryType, logged.ResourceId, logged.Name));
            // The change returned by SetData must be a pending create of that same resource path.
            Assert.Equal(((int)ChangesStatus.Pending, (int)ChangesSubType.Create, resource), (change.Status, change.SubType, change.ResourceType));

            ModelData<T> correction = Ok(edit.GetData(id)).Data;
            Assert.Equal("Fan 3 stopped", correction.GetProperty("description").Value);
            correction.GetProperty("description").Value = "Fan 3 replaced";
            // The property is marked dirty besides getting its new value, and the reread below
            // checks that the stored description changed.
            correction.SetDirty("description");
            Ok(edit.SetData(correction));
            Assert.Equal("Fan 3 replaced", Ok(edit.GetData(id)).Data.GetProperty("description").Value);

            Ok(edit.DeleteData(id));
            // After DeleteData the record's id must be gone from the log rows.
            Assert.DoesNotContain(Ok(mApp.Get<ActivityLogOverviewController>().GetData()).Data, r => r.ActivityLog.Id == id);
        }

        [Fact]
        public void FarmVisitAlarmAndHardwareIssueAreLoggedCorrectedAndDeleted()
        {
            // Each call records one activity and removes it again, so the three kinds run one
            // after another.
            RecordCorrectAndDelete(mApp.Get<VisitAddController>(), mApp.Get<VisitEditController>(), "farms/visits");
            RecordCorrectAndDelete(mApp.Get<AlarmAddController>(), mApp.Get<AlarmEditController>(), "farms/alarms");
            RecordCorrectAndDelete(mApp.Get<HardwareIssueAddController>(), mApp.Get<HardwareIssueEditController>(), "farms/hardwareissues");
        }
    }

    /// <summary>The activity log's category filter, chosen from its menu on the running app.</summary>
    public class ActivityLogFilterTests
    {
        /// <summary>The whole activity log screen (its button comes after the rows) once it holds the text.</summary>
        static string LogScreen(RunningApp app, string text)
        {
            // Reads the screen up to 21 times; at i == 20 it is returned even without the text,
            // and the caller's asserts then fail on what it holds.
            for (int i = 0; ; i++)
            {
                string screen = app.WaitFor("activitylogoverview_addactivity");
                // Keeps the text from the last "== " onward, dropping earlier screens in what
                // WaitFor returned.
                screen = screen.Substring(screen.LastIndexOf("== "));
                // && binds tighter than ||, so this returns when both texts are present or on the
                // last try.
                if (screen.Contains(text) && screen.Contains("activitylogoverview_addactivity") || i == 20) return screen;
            }
        }

        /// <summary>
        /// Reads the count the screen gives for the recycler view, e.g. "RecyclerView rows 12"
        /// gives 12.
        /// </summary>
        static int Rows(string screen) => int.Parse(Regex.Match(screen, @"activitylogoverview_recyclerview RecyclerView rows (\d+)").Groups[1].Value);

        [Fact]
        public void FilterShowsOnlyTheRecordsOfTheChosenCategory()
        {
            using (var app = new RunningApp())
            {
                app.WaitFor("== WelcomeActivity");
                // After the demo sign-in, waits until "House 4 (Layer)" shows before going home
                // and opening the log.
                app.Do("click welcome_lbl_trydemo");
                app.WaitFor("House 4 (Layer)");
                app.Do("home");
                app.Do("click text=Activity Log");
                int all = Rows(LogScreen(app, "activitylogoverview_row_text1"));

                int shown = 0;
                // Each filter is paired with the one left icon all its rows must show.
                foreach (var (filter, icon) in new[] { ("Farm only", "@ico_list_farm"), ("House only", "@ico_list_location"), ("Silo only", "@ico_list_silo") })
                {
                    app.Do("menu activitylog_overview_menu_filter");
                    app.WaitFor(filter);
                    app.Do("click text=" + filter);
                    // Waits until the screen names the chosen filter, so rows of the previous
                    // filter aren't counted.
                    string screen = LogScreen(app, "\"Filter by: " + filter + "\"");

                    var icons = Regex.Matches(screen, @"row_imgleft ImageView image (\S+)").Select(m => m.Groups[1].Value).ToList();
                    Assert.NotEmpty(icons);
                    Assert.All(icons, i => Assert.Equal(icon, i));
                    // Every listed row must have an icon, so the icon count equals the recycler's
                    // row count.
                    Assert.Equal(Rows(screen), icons.Count);
                    shown += icons.Count;
                }
                // The three categories together cover the whole log, e.g. 5 farm, 4 house and 3
                // silo rows make 12.
                Assert.Equal(all, shown);
            }
        }
    }
}
