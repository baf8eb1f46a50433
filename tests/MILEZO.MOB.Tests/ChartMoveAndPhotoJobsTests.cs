using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Moves;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Landscape;
using MILEZO.MOB.Plugins.Productions.Core.Logs;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.Shared.Core.Enums;
using Xunit;
using static MILEZO.MOB.Tests.ProductionJobsTests;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The landscape charts of the demo farm through the landscape controllers
    /// that the landscape fragments take from the app's container. They check batch days and the
    /// figures of days before today, which no other job of the shared demo app changes (the duck
    /// batch is left out: ProductionJobsTests starts a new one).
    /// </summary>
    [Collection("demo app")]
    public class LandscapeJobsTests
    {
        readonly DemoApp mApp;

        public LandscapeJobsTests(DemoApp app) => mApp = app;

        static string Cell(GridDataSet page, string house, string column) =>
            page.Sections["0"].Rows.Values.Single(r => r.Cells["locationname"].Label1 == house).Cells[column].Label1;

        [Fact]
        public void HousesLandscapeDayPagesHoldEachHousesBatchDayAndThatDaysFigures()
        {
            var controller = mApp.Get<HousesController>();
            HousesLandscapeDataList pages = Ok(controller.GetGridDataList()).Data;

            // Today's page is the last one and opens first; the page before it is built with it.
            Assert.Equal(pages.Count - 1, pages.CurrentIndex);
            GridDataSet today = pages.Datas[pages.CurrentIndex];
            Assert.Equal("Demo Farm", today.MainLabel);
            Assert.StartsWith("Today ", today.SubLabel);
            Assert.Equal(new[] { "28", "57", "217", "-" }, new[] { "House 1 (Broiler)", "House 2 (Turkey)", "House 4 (Layer)", "House 5 (Breeder)" }.Select(h => Cell(today, h, "batchday")));

            GridDataSet yesterday = pages.Datas[pages.CurrentIndex - 1];
            Assert.Equal(new[] { "27", "9", "152", "61.2", "22.4", "294", "1,410", "-" },
                         new[] { "batchday", "deadbirds", "feedconsumption", "humidity", "temperature", "waterconsumption", "weight", "totaleggcount" }.Select(c => Cell(yesterday, "House 1 (Broiler)", c)));
            Assert.Equal(("216", "12,930", "61"), (Cell(yesterday, "House 4 (Layer)", "batchday"), Cell(yesterday, "House 4 (Layer)", "totaleggcount"), Cell(yesterday, "House 4 (Layer)", "eggweight")));

            // A page not built with the list is loaded for its date when the pager reaches it.
            GridDataSet earlier = Ok(controller.GetGridData(pages.StartDate.AddDays(pages.CurrentIndex - 2))).Data;
            Assert.Equal("26", Cell(earlier, "House 1 (Broiler)", "batchday"));
        }

        [Fact]
        public void DailyInputLandscapeChartShowsTheDaysWeightsTheCurveAndToday()
        {
            ProductionData broiler = Ok(mApp.Get<ProductionsOverviewController>().GetLocationsData()).Data
                .Single(l => l.ProdData.ProductionType == ProductionType.ChickenBroiler).ProdData;

            var chart = Ok(mApp.Get<ChickenBroilerWeightLandscapeController>().GetData(broiler)).Data;

            Assert.Equal(new[] { "Actual", "Expected", "Today" }, chart.Series.Select(s => s.Title));
            Assert.Equal("g/bird", chart.YAxisUnit);
            // One measured point a day from day 0 to today (day 28), the curve to its last day.
            var actual = chart.Series[0].SeriesData;
            Assert.Equal(Enumerable.Range(0, 29).Select(d => (double)d), actual.Select(p => p.X));
            Assert.Equal((42d, 1410d), (actual[0].Y, actual[27].Y));
            Assert.Equal((39, 1420d), (chart.Series[1].SeriesData.Count, chart.Series[1].SeriesData[27].Y));
            Assert.All(chart.Series[2].SeriesData, p => Assert.Equal(28d, p.X));
        }
    }

    /// <summary>
    /// Moves between houses and the house-empty record, each on a demo app of its own
    /// (an IsolatedLoadContext, as in SyncJobTests), since they add a house or end a batch.
    /// </summary>
    public class MoveJobsTests
    {
        [Fact]
        public void MoveToASecondTurkeyHouseIsCorrectedAndDeleted() =>
            IsolatedLoadContext.Run(typeof(MoveJobsApp), nameof(MoveJobsApp.MoveToASecondTurkeyHouse));

        [Fact]
        public void HouseEmptyOfAFullMoveOutIsLoggedAndItsDateCorrected() =>
            IsolatedLoadContext.Run(typeof(MoveJobsApp), nameof(MoveJobsApp.HouseEmptyOfAFullMoveOut));
    }

    /// <summary>The move jobs on a demo app of their own. Runs in an IsolatedLoadContext.</summary>
    public static class MoveJobsApp
    {
        static ProductionData Batch(DemoApp app, string house) =>
            Ok(app.Get<ProductionsOverviewController>().GetLocationsData()).Data.Single(l => l.ProdData.LocationId == house).ProdData;

        static string BirdsToday(DemoApp app, string house)
        {
            ProductionsOverviewData overview = Ok(app.Get<ProductionsOverviewController>().GetOverviewData(Batch(app, house))).Data;
            return overview.ProdData.State == ProductionState.Empty ? "empty" : overview.DayCards[overview.CurrentBatchDay].NumberOfBirds1;
        }

        public static void MoveToASecondTurkeyHouse()
        {
            using (var app = new DemoApp())
            {
                // A second turkey house, added on the house list's add screen.
                var houses = app.Get<HouseAddController>();
                ModelData<Location> house = Ok(houses.GetData()).Data;
                house.GetProperty(NameProperty.METADATA_ID).Value = "Turkey Two";
                house.Model.ProductionType = (int)ProductionType.Turkey;
                houses.HandleProductionTypeUpdated(house);
                Ok(houses.SetData(house));
                string target = house.Model.Id;
                string source = Ok(app.Get<ProductionsOverviewController>().GetLocationsData()).Data
                    .Single(l => l.ProdData.ProductionType == ProductionType.Turkey && l.ProdData.LocationId != target).ProdData.LocationId;
                Assert.Equal(("7,642", "empty"), (BirdsToday(app, source), BirdsToday(app, target)));

                var moves = app.Get<TurkeyBroilerMoveController>();
                moves.IsEdit = false;
                MoveData<TurkeyBroilerMove> move = Ok(moves.GetAddData(source)).Data;
                Enter(move.ModelData.Properties, id => moves.HandleOnPropertyChanged(id, move),
                      ("targetlocation", target), ("gender", (int)Gender.Male), ("numberofbirds", 1000m));
                Ok(moves.CreateData(move.ModelData, false));
                string moveId = move.ModelData.Model.Id;

                Assert.Equal(("6,642", "1,000"), (BirdsToday(app, source), BirdsToday(app, target)));
                Assert.Equal("Flock moved to new location", Ok(app.Get<ActivityLogController>().GetData(ProductionType.Turkey, source)).Data.Single(l => l.ObjId == moveId).Name);

                // Corrected and deleted from the activity log's edit screen.
                var edit = app.Get<TurkeyBroilerMoveController>();
                edit.IsEdit = true;
                MoveData<TurkeyBroilerMove> correction = Ok(edit.GetEditData(moveId)).Data;
                Enter(correction.ModelData.Properties, id => edit.HandleOnPropertyChanged(id, correction), ("numberofbirds", 800m));
                Ok(edit.UpdateData(correction.ModelData));
                Assert.Equal(("6,842", "800"), (BirdsToday(app, source), BirdsToday(app, target)));

                // 300 more birds moved on to Turkey Two: the add screen takes only an empty house, so
                // they go to a third house and the edit screen corrects the target to Turkey Two.
                ModelData<Location> third = Ok(houses.GetData()).Data;
                third.GetProperty(NameProperty.METADATA_ID).Value = "Turkey Three";
                third.Model.ProductionType = (int)ProductionType.Turkey;
                houses.HandleProductionTypeUpdated(third);
                Ok(houses.SetData(third));
                MoveData<TurkeyBroilerMove> more = Ok(moves.GetAddData(source)).Data;
                Enter(more.ModelData.Properties, id => moves.HandleOnPropertyChanged(id, more),
                      ("targetlocation", third.Model.Id), ("gender", (int)Gender.Male), ("numberofbirds", 300m));
                Ok(moves.CreateData(more.ModelData, false));
                MoveData<TurkeyBroilerMove> toTarget = Ok(edit.GetEditData(more.ModelData.Model.Id)).Data;
                Enter(toTarget.ModelData.Properties, id => edit.HandleOnPropertyChanged(id, toTarget), ("targetlocation", target));
                Ok(edit.UpdateData(toTarget.ModelData));
                Assert.Equal(("6,542", "1,100", "empty"), (BirdsToday(app, source), BirdsToday(app, target), BirdsToday(app, third.Model.Id)));
                Ok(edit.DeleteData(more.ModelData.Model.Id));

                Ok(edit.DeleteData(moveId));
                Assert.Equal(("7,642", "empty"), (BirdsToday(app, source), BirdsToday(app, target)));
            }
        }

        public static void HouseEmptyOfAFullMoveOut()
        {
            using (var app = new DemoApp())
            {
                string house = Ok(app.Get<ProductionsOverviewController>().GetLocationsData()).Data
                    .Single(l => l.ProdData.ProductionType == ProductionType.Ducks).ProdData.LocationId;
                var moveOut = app.Get<DuckBroilerMoveOutController>();
                var form = Ok(moveOut.GetAddData(house)).Data.ModelData;
                Enter(form.Properties, id => moveOut.HandleOnPropertyChanged(id, form), ("numberofbirds", (decimal)form.Model.TotalBird));
                Ok(moveOut.CreateData(form, true));

                // The house-empty record follows the move-out in the house's activity log.
                var log = Ok(app.Get<ActivityLogController>().GetData(ProductionType.Ducks, house)).Data;
                ActivityLogData empty = log.Single(l => l.Name == "Empty house");
                Assert.Equal(form.Model.Id, log[log.IndexOf(empty) + 1].ObjId);

                // Its date corrected to yesterday on its edit screen.
                var controller = app.Get<DuckBroilerHouseEmptyController>();
                var correction = Ok(controller.GetEditData(empty.ObjId)).Data.ModelData;
                DateTime yesterday = ((ITypeDateTimeObjProperty)correction.GetProperty("activitytick")).TzDateTimeValue.Value.Date.AddDays(-1).AddHours(12);
                Enter(correction.Properties, id => controller.HandleOnPropertyChanged(id, correction), ("activitytick", yesterday));
                Ok(controller.UpdateData(correction));

                Assert.Equal(yesterday, ((ITypeDateTimeObjProperty)Ok(controller.GetEditData(empty.ObjId)).Data.ModelData.GetProperty("activitytick")).TzDateTimeValue);
                Assert.NotEqual(empty.Date, Ok(app.Get<ActivityLogController>().GetData(ProductionType.Ducks, house)).Data.Single(l => l.ObjId == empty.ObjId).Date);

                // A record that is not there (an unknown id) gives an error, not an empty form.
                Assert.True(controller.GetEditData(Guid.NewGuid().ToString()).GetAwaiter().GetResult().HasError);
            }
        }
    }

    /// <summary>
    /// A photo attached to a daily note on the running app (MAIN-45, PROD-41; the assessment
    /// note's photos take the same attachment screen, ASM-06), the gallery played by the host.
    /// </summary>
    public class NotePhotoJobTests
    {
        /// <summary>A 1x1 PNG.</summary>
        const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";

        [Fact]
        public void PhotoFromTheGalleryIsStoredWithTheDailyNote()
        {
            using (var app = new RunningApp())
            {
                string picture = Path.Combine(app.DataFolder, "barn.png");
                File.WriteAllBytes(picture, Convert.FromBase64String(Png));
                app.WaitFor("== WelcomeActivity");
                app.Do("click welcome_lbl_trydemo");
                app.WaitFor("House 4 (Layer)");
                app.Do("home");
                app.Do("click text=FBN Go");
                app.WaitFor("productionoverview_dailyinput_note");
                app.Do("click desc=productionoverview_dailyinput_note");
                app.WaitFor("note_btnnext");
                app.Do("click note_btnnext");
                app.Do("type note_page_edittext Litter dry");
                app.Do("click note_page_txtphotocount");
                app.WaitFor("== AttachmentInputActivity");
                app.Do("menu PhotoInput_Menu_Attach");
                app.WaitFor("== outside app android.intent.action.CHOOSER");
                app.Do("answer " + picture);
                app.WaitFor("RecyclerView rows 1");
                app.Do("menu PhotoInput_Menu_Save");
                app.WaitFor("\"Photo(s) added to note.\"");
                app.Do("menu production_note_menu_save");
                app.WaitFor("== ProductionsOverviewActivity");

                // The picture is kept for upload, and the reopened note lists it.
                Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Assert.Single(Directory.GetFiles(Path.Combine(app.DataFolder, "files", "Sent")))));
                app.Do("click desc=productionoverview_dailyinput_note");
                app.WaitFor("note_page_txtphotocount");
                app.Do("click note_page_txtphotocount");
                app.WaitFor("== AttachmentInputActivity");
                app.WaitFor("RecyclerView rows 1");
            }
        }
    }
}
