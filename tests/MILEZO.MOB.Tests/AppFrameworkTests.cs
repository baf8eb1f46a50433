using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Support.V7.Widget;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Farms.Activities.Visits.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers;
using MILEZO.MOB.Plugins.ActivityLogMngt.UI;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.Holder;
using MILEZO.Shared.Core;
using MILEZO.Shared.Plugins.Main.Error;
using MILEZO.Shared.Plugins.Main.Farm;
using MOB.Common.DB;
using MOB.Common.Error;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The framework under the jobs, in the demo app as its container builds it: the stored
    /// settings, the plugin host, the shipped texts and error messages, and the base UI
    /// library's lists and forms (MILEZO.MOB.UI) on the Android stand-in.
    /// </summary>
    [Collection("demo app")]
    public class AppFrameworkTests
    {
        /// <summary>
        /// Shared with every test in the collection, so any state a test leaves behind is seen by
        /// the others.
        /// </summary>
        readonly DemoApp mApp;

        public AppFrameworkTests(DemoApp app) => mApp = app;

        /// <summary>
        /// RunPending runs the queued work, so the list lays out and binds its rows before Rows
        /// reads them.
        /// </summary>
        static RecyclerView ShowList(RecyclerView.Adapter adapter)
        {
            var list = new RecyclerView(AndroidHost.Application);
            list.SetLayoutManager(new LinearLayoutManager(AndroidHost.Application, LinearLayoutManager.Vertical, false));
            list.SetAdapter(adapter);
            AndroidHost.RunPending();
            return list;
        }

        /// <summary>
        /// One holder per adapter position, in order; a position that was not laid out would give
        /// null.
        /// </summary>
        static List<RecyclerView.ViewHolder> Rows(RecyclerView list) =>
            Enumerable.Range(0, list.GetAdapter().ItemCount).Select(list.FindViewHolderForAdapterPosition).ToList();

        [Fact]
        public void SettingsAreStoredAndReadBackByANewInstanceAndResetToTheirDefaults()
        {
            var settings = mApp.Get<ApplicationSettings>();
            var dbService = mApp.Get<IDatabaseService>();
            // Captured before any change, so finally can write the app's own values back.
            var before = (settings.ServerVersion, settings.SwitchFarmRequired, settings.AssessmentResultViewType, settings.PushTokenTick);
            void Save(string version, bool switchFarm, int viewType, long tick)
            {
                settings.ServerVersion = version;
                settings.SwitchFarmRequired = switchFarm;
                settings.AssessmentResultViewType = viewType;
                settings.PushTokenTick = tick;
                using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
                {
                    settings.Update(uow.Db);
                    uow.Commit();
                }
            }

            try
            {
                Save("9.8.7", true, 1, 637000000000000000L);

                // A fresh instance initialized from the database proves the values came from
                // storage, not memory.
                var stored = new ApplicationSettings();
                using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
                {
                    stored.Initialize(uow.Db);
                    uow.Commit();
                }
                Assert.Equal(("9.8.7", true, 1, 637000000000000000L), (stored.ServerVersion, stored.SwitchFarmRequired, stored.AssessmentResultViewType, stored.PushTokenTick));
                Assert.True(stored.IsDemo);

                // Reset empties the stored settings: rolled back, so the shared app keeps its own.
                var reset = new ApplicationSettings();
                using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
                {
                    reset.Reset(uow.Db);
                    // Rolled back, so only the reset instance's in-memory values are checked and
                    // the stored row stays.
                    uow.Rollback();
                }
                Assert.Equal(("", false, 0, 0L), (reset.ServerVersion, reset.SwitchFarmRequired, reset.AssessmentResultViewType, reset.PushTokenTick));
                // After reset the defaults are: IsDemo false, KeepSignedIn true, and a 60000
                // connection detection interval.
                Assert.Equal((false, true, 60000), (reset.IsDemo, reset.KeepSignedIn, reset.ConnectionDetectionInterval));
            }
            finally
            {
                // Runs even when an assertion fails, so the shared app's settings are restored.
                Save(before.ServerVersion, before.SwitchFarmRequired, before.AssessmentResultViewType, before.PushTokenTick);
            }
        }

        [Fact]
        public void PluginHostHoldsEveryUiPluginAndSupportsOnlyTheShownOnes()
        {
            var host = mApp.Get<PluginHost>();
            // Names are sorted, so the check does not depend on the plugin dictionary's order.
            Assert.Equal(new[] { "ActivityLogCore", "AlarmCore", "AssessmentCore", "HousesCore", "MainCore", "MasterDataCore", "ProductionsCore", "SiloCore" },
                host.Plugins.Values.Select(p => p.Name).OrderBy(n => n));

            IPlugin masterData = host.Plugins["MasterDataCore"];
            try
            {
                // Hiding one plugin drops the supported count from 8 to 7; finally shows it again
                // and the count returns to 8.
                masterData.SupportedState = PluginState.Hidden;
                var supported = host.GetSupportedPlugins();
                Assert.Equal(7, supported.Count);
                Assert.DoesNotContain("MasterDataCore", supported.Keys);
            }
            finally
            {
                masterData.SupportedState = PluginState.Shown;
            }
            Assert.Equal(8, host.GetSupportedPlugins().Count);
        }

        [Fact]
        public void ScreensReadTheirLabelsFromTheShippedResources()
        {
            // Blocks on the task with GetAwaiter().GetResult() because the facts are synchronous.
            var categories = mApp.Get<ActivityLogSelectCategoryController>().GetData().GetAwaiter().GetResult().Data;
            Assert.Equal(new[] { "Farm", "Location", "Silo" },
                new[] { ActivityCategoryType.Farm, ActivityCategoryType.Location, ActivityCategoryType.Silo }.Select(c => categories[c]));

            var initialSettings = mApp.Get<InitialSettingsController>().GetData().GetAwaiter().GetResult().Data;
            Assert.Equal("Server URL", initialSettings.Properties.Single().Metadata.DisplayName);
        }

        [Fact]
        public void ErrorHelpersGiveTheResourceMessageAndTheComposedCode()
        {
            var core = new CoreErrorHelper();
            MobErrorInfo notFound = core.GetMobErrorInfo(CoreErrorCode.DataLoadingUserNotFound, MobErrorType.Error);
            // Worked example: category 2 shifted by 12 is 8192, plus index 1 gives 8193 in the low
            // bits, under the platform value shifted by 20.
            int code = ((int)PlatformType.Mobile << 20) + (2 << 12) + 1;
            Assert.Equal((code, "E302001", "The user could not be found.", MobErrorType.Error), (notFound.Code, notFound.StrCode, notFound.Message, notFound.Type));
            Assert.Equal("The user could not be found.", core.GetErrorMessageFromCode(code));

            // A shared code through the main plugin's helper: its message comes from a parent helper.
            MobErrorInfo maxHouses = new MainErrorHelper().GetMobErrorInfo(SharedMainErrorCode.ExceedMaxHouse);
            // Category 3 shifted by 12 is 12288, plus 635 gives 12923 in the low bits.
            Assert.Equal(((int)PlatformType.Mobile << 20) + (3 << 12) + 635, maxHouses.Code);
            Assert.Equal("The maximum number of houses is exceeded.", maxHouses.Message);
        }

        [Fact]
        public void AnOverlongTextIsRefusedWithAMessageNamingTheFieldAndItsLimit()
        {
            var controller = mApp.Get<VisitAddController>();
            ModelData<FarmVisit> form = controller.GetData(mApp.Get<ApplicationSettings>().SelectedFarm).GetAwaiter().GetResult().Data;
            // 251 characters, one over the 250 named in the expected message.
            form.Properties.Single(p => p.Metadata.Id == DescriptionProperty.METADATA_ID).Value = new string('x', 251);

            // SetData validates the form and answers the error instead of saving.
            var result = controller.SetData(form).GetAwaiter().GetResult();

            Assert.True(result.HasError);
            Assert.Equal("Exceed maximum length of 'Description', the allowed length is '250'.", result.ErrData.Message);
        }

        [Fact]
        public void SectionedListShowsHeadersAndRowsInOrderAndPassesOnlyEnabledRowClicks()
        {
            // The views are built and touched on the app's UI thread.
            mApp.OnUiThread(() =>
            {
                var farm = new LeftMenuItem<string>("Farm", new List<LeftMenuRowInfo<string>>
                {
                    new LeftMenuRowInfo<string>("Houses"),
                    new LeftMenuRowInfo<string>("Silos") { IsEnabled = false },
                });
                // A null title gives no header row: four holders come out, with a single header.
                var other = new LeftMenuItem<string>(null, new List<LeftMenuRowInfo<string>> { new LeftMenuRowInfo<string>("About") });
                var clicks = new List<string>();
                // The row index is counted within its own section, so the "About" click reports
                // "other 0".
                farm.RowIndexClicked += (s, row) => clicks.Add("farm " + row);
                other.RowIndexClicked += (s, row) => clicks.Add("other " + row);

                List<RecyclerView.ViewHolder> rows = Rows(ShowList(new BaseRecyclerViewAdapter { Datas = new List<IRecyclerViewItem> { farm, other } }));

                Assert.Equal(new[] { "Farm", "Houses", "Silos", "About" },
                    rows.Select(h => h is LeftMenuRowHolder row ? row.Text.Text : ((RecyclerViewHeaderRowHolder)h).Text1.Text));
                // Clicks every holder, including the header and the disabled "Silos"; only the
                // enabled rows report a click.
                rows.ForEach(h => h.ItemView.PerformClick());
                Assert.Equal(new[] { "farm 0", "other 0" }, clicks);
            });
        }

        [Fact]
        public void NewVisitFormWritesTypedTextIntoTheVisitCappedAtItsMaximumLength()
        {
            var controller = mApp.Get<VisitAddController>();
            // The form is loaded through the controller before the UI work starts.
            ModelData<FarmVisit> form = controller.GetData(mApp.Get<ApplicationSettings>().SelectedFarm).GetAwaiter().GetResult().Data;

            mApp.OnUiThread(() =>
            {
                // The visit screen's own adapter (internal to its part) over the controller's form.
                var adapter = (PropertyListAddAdapter)Activator.CreateInstance(
                    typeof(ActivityLogMngtUIPlugin).Assembly.GetType("MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity.VisitNewAdapter", true),
                    form, controller, null);
                // The visit form shows exactly one string field, the description.
                StringItemHolder description = Rows(ShowList(adapter)).OfType<StringItemHolder>().Single();
                Assert.Equal("Description", description.TextTitle.Text);

                // 300 characters are typed, but the model receives only the first 250.
                description.EditText.Text = new string('x', 300);

                Assert.Equal(new string('x', 250), form.Model.Description);
                // Editing state is keyed by the property's metadata id; it is dirty but has no
                // error, since the capped text stays within the limit.
                PropertyEditingState state = adapter.ViewStates[DescriptionProperty.METADATA_ID];
                Assert.True(state.IsDirty);
                Assert.False(state.HasError);
            });
        }
    }
}
