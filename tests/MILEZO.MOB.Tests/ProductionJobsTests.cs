/*
 * Tests that drive the demo app's Productions controllers on its demo farm, taken from the shared
 * "demo app" fixture. Most jobs open a controller's add or edit form, fill it through Enter, which
 * passes each field id back to the controller's change handler, then save it and read the result
 * back through the overview, the activity log or the day's list. Batch, Overview, Today and
 * BirdsToday read the current state of a house of one production type through the overview
 * controller. Two tests write rows straight into the database and then read them through a helper
 * or a controller. One changes the shared unit setting and restores it, and deletes its row, in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities.GritFeedings;
using MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Logs;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using MOB.Common.DB;
using Xunit;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The Productions jobs on the demo farm, through the Productions controllers as
    /// the app's container builds them, the form's fields filled in as its screen fills them.
    /// Move-out and move-in work on the duck house, the activities on the turkey house, the daily
    /// inputs on the broiler and layer houses (their correction on the duck house), so that each
    /// job finds the farm as loaded whatever runs before it.
    /// </summary>
    [Collection("demo app")]
    public class ProductionJobsTests
    {
        /// <summary>The demo farm's "Newcastle disease (live)" vaccine and "Duck standard" curve.</summary>
        const string DemoVaccineId = "00000017-0000-4000-8000-000000000001";
        const string DemoDuckCurveId = "00000046-0000-4000-8000-000000000003";

        /// <summary>
        /// The demo app fixture, shared by every test in the "demo app" collection, so database
        /// rows and settings persist from one test to the next.
        /// </summary>
        readonly DemoApp mApp;

        public ProductionJobsTests(DemoApp app) => mApp = app;

        /// <summary>
        /// Enters the values into the form's fields as its screen does (numbers in the shown unit,
        /// dates in the farm's time zone), handing each change to the controller.
        /// </summary>
        internal static void Enter(IEnumerable<IObjProperty> fields, Action<string> changed, params (string Id, object Value)[] values)
        {
            // Values are applied in the order given, so a field that the controller recomputes
            // from an earlier one can still be overwritten by a later one.
            foreach (var (id, value) in values)
            {
                // Single throws if the form has no field with this id, or more than one.
                IObjProperty field = fields.Single(p => p.Metadata.Id == id);
                // Decimals go through the numeric property's converted value, so the number is
                // read in the unit the screen shows; dates go in through the time-zone value;
                // anything else, such as an int cast from an enum or a GUID string, is set as its
                // ToString text.
                if (value is decimal number) ((ITypeNumericObjProperty)field).ConvertedNumericValue = number;
                else if (value is DateTime date) ((ITypeDateTimeObjProperty)field).TzDateTimeValue = date;
                else field.Value = value.ToString();
                // The controller is told after every single field, so dependent fields are
                // recomputed before the next value is entered, as they are when a user types.
                changed(id);
            }
        }

        /// <summary>
        /// Picks the one house of the farm whose batch has the given production type; Single throws
        /// if the farm has none or several.
        /// </summary>
        ProductionData Batch(ProductionType type) =>
            Ok(mApp.Get<ProductionsOverviewController>().GetLocationsData()).Data.Single(l => l.ProdData.ProductionType == type).ProdData;

        ProductionsOverviewData Overview(ProductionType type) =>
            Ok(mApp.Get<ProductionsOverviewController>().GetOverviewData(Batch(type))).Data;

        ProductionsOverviewDayCardModel Today(ProductionType type)
        {
            ProductionsOverviewData overview = Overview(type);
            // The day cards are indexed by batch day, so the card at CurrentBatchDay is today's.
            return overview.DayCards[overview.CurrentBatchDay];
        }

        /// <summary>
        /// The count is shown with thousands separators, for example "6,000", so it is parsed with
        /// AllowThousands in the current culture.
        /// </summary>
        int BirdsToday(ProductionType type) => int.Parse(Today(type).NumberOfBirds1, NumberStyles.AllowThousands);

        [Fact]
        public void MoveOutLowersTodaysBirdsAndAFullMoveOutEmptiesTheHouseForTheNextMoveIn()
        {
            string house = Batch(ProductionType.Ducks).LocationId;
            var moveOut = mApp.Get<DuckBroilerMoveOutController>();
            // Today's count before the move-out, the base for both later checks.
            int birds = BirdsToday(ProductionType.Ducks);

            var form = Ok(moveOut.GetAddData(house)).Data.ModelData;
            Enter(form.Properties, id => moveOut.HandleOnPropertyChanged(id, form), ("numberofbirds", 800m));
            Ok(moveOut.CreateData(form, false));
            // For example, with 7,000 birds today, moving 800 out leaves 6,200 on today's card.
            Assert.Equal(birds - 800, BirdsToday(ProductionType.Ducks));

            // All birds out, and "house must be empty" confirmed: the house-empty record follows
            // the move-out by a second.
            form = Ok(moveOut.GetAddData(house)).Data.ModelData;
            // The new form's total reflects the first move-out, so the second one takes out
            // exactly the remaining birds.
            Assert.Equal(birds - 800, form.Model.TotalBird);
            Enter(form.Properties, id => moveOut.HandleOnPropertyChanged(id, form), ("numberofbirds", (decimal)(birds - 800)));
            // The true argument confirms that the house must be empty after this move-out.
            Ok(moveOut.CreateData(form, true));
            // Waiting a little over one second lets the time of the house-empty record pass before
            // the overview is read.
            Thread.Sleep(TimeSpan.FromSeconds(1.1));
            ProductionsOverviewData empty = Overview(ProductionType.Ducks);
            // With the house empty, the first day card carries the empty message and the move-in
            // button.
            Assert.Equal((ProductionState.Empty, "Empty house", true), (empty.ProdData.State, empty.DayCards[0].MainMessage, empty.DayCards[0].ShowMoveInButton));

            var moveIn = mApp.Get<DuckBroilerMoveInController>();
            var batch = Ok(moveIn.GetAddData(house)).Data;
            // Gender goes in as the text of the enum's int value; the curve profile as the demo
            // curve's id.
            Enter(batch.Properties, id => moveIn.HandleOnPropertyChanged(id, batch),
                  ("numberofbirds", 6000m), ("gender", (int)Gender.AsHatched), ("curveprofile", DemoDuckCurveId));
            Ok(moveIn.CreateData(batch));

            ProductionsOverviewData started = Overview(ProductionType.Ducks);
            // The new batch's move-in is the record just saved, and it starts at batch day 0.
            Assert.Equal((ProductionState.Occupied, batch.Model.Id, 0), (started.ProdData.State, started.ProdData.MoveInId, started.CurrentBatchDay));
            Assert.Equal(6000, BirdsToday(ProductionType.Ducks));
        }

        [Fact]
        public void VaccinationGenderSplitGritFeedingAndLitterQualityGoToTheTurkeyBatchsLog()
        {
            string house = Batch(ProductionType.Turkey).LocationId;
            // Bird count before the split, used to make the female and male counts add up to the
            // whole flock.
            int birds = BirdsToday(ProductionType.Turkey);

            var vaccinations = mApp.Get<TurkeyBroilerVaccinationController>();
            var vaccination = Ok(vaccinations.GetAddData(house)).Data.ModelData;
            Enter(vaccination.Properties, id => vaccinations.HandleOnPropertyChanged(id, vaccination), ("vaccineid", DemoVaccineId));
            Ok(vaccinations.CreateData(vaccination));

            var splits = mApp.Get<TurkeyBroilerSplitGenderController>();
            var split = Ok(splits.GetAddData(house)).Data.ModelData;
            // Female and male counts sum to today's total, for example 3,800 females and 3,200
            // males out of 7,000.
            Enter(split.Properties, id => splits.HandleOnPropertyChanged(id, split), ("numberoffemale", 3800m), ("numberofmale", (decimal)(birds - 3800)));
            Ok(splits.CreateData(split));

            var gritFeedings = mApp.Get<TurkeyBroilerGritFeedingController>();
            var gritFeeding = Ok(gritFeedings.GetAddData(house)).Data.ModelData;
            Enter(gritFeeding.Properties, id => gritFeedings.HandleOnPropertyChanged(id, gritFeeding), ("amountperbird", 2m), ("granularity", 2m));
            Ok(gritFeedings.CreateData(gritFeeding));

            var litterQualities = mApp.Get<TurkeyBroilerLitterQualityController>();
            var litterQuality = Ok(litterQualities.GetAddData(house)).Data.ModelData;
            Enter(litterQuality.Properties, id => litterQualities.HandleOnPropertyChanged(id, litterQuality), ("amount", 50m));
            Ok(litterQualities.CreateData(litterQuality));
            // A record that is not there (an unknown id) gives an error, not an empty form.
            Assert.True(litterQualities.GetEditData(Guid.NewGuid().ToString()).GetAwaiter().GetResult().HasError);

            // The log holds the turkey house's activities; Logged finds each record by its id and
            // fails if it appears zero times or more than once.
            var log = Ok(mApp.Get<ActivityLogController>().GetData(ProductionType.Turkey, house)).Data;
            string Logged(string id) => log.Single(l => l.ObjId == id).Name;
            Assert.Equal(new[] { "Vaccination", "Flock gender split separated", "Started grit feeding", "Litter quality" },
                         new[] { Logged(vaccination.Model.Id), Logged(split.Model.Id), Logged(gritFeeding.Model.Id), Logged(litterQuality.Model.Id) });
            // The chosen vaccine brings its dosage; the split makes the day card count by gender.
            Assert.Equal(((decimal?)1.0M, (int?)86400), (vaccination.Model.Dosage, vaccination.Model.TreatmentDays));
            ProductionsOverviewDayCardModel today = Today(ProductionType.Turkey);
            // After the split, the card's first count is the males and the second the females.
            Assert.Equal(("Male", "Female", birds - 3800, 3800), (today.BirdIcon1, today.BirdIcon2,
                         int.Parse(today.NumberOfBirds1, NumberStyles.AllowThousands), int.Parse(today.NumberOfBirds2, NumberStyles.AllowThousands)));

            // A half-millilitre dose is corrected in and shown with its fraction when reopened.
            var correction = Ok(vaccinations.GetEditData(vaccination.Model.Id)).Data.ModelData;
            Enter(correction.Properties, id => vaccinations.HandleOnPropertyChanged(id, correction), ("dosage", 0.5m));
            Ok(vaccinations.UpdateData(correction));
            // The display keeps two decimals, so 0.5 comes back as "0.50".
            Assert.Equal("0.50", Ok(vaccinations.GetEditData(vaccination.Model.Id)).Data.ModelData.Properties.Single(p => p.Metadata.Id == "dosage").GetDisplay());
        }

        [Fact]
        public void FemaleDeathsAfterAGenderSplitStayCountedOnTheFollowingDays()
        {
            // A fresh house id keeps the inserted death record apart from every demo farm record.
            string house = Guid.NewGuid().ToString();
            long day0 = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
            long oneDay = TimeSpan.FromDays(1).Ticks;
            // The batch exists only in memory: 1,000 birds moved in at the start of day 0, split
            // half a day later into 400 females and therefore 600 males.
            var batch = new ProductionData
            {
                LocationId = house, State = ProductionState.Occupied, RootGender = Gender.AsHatched,
                RootActivityTick = day0, RootBirdCount = 1000, MoveInTick = day0, MoveInStartOfDayTick = day0,
                SplitTick = day0 + oneDay / 2, SplitFemale = 400
            };
            var dbService = mApp.Get<IDatabaseService>();
            using (var uow = dbService.CreateWritable())
            {
                // 10 female deaths on day 1, after the split on day 0.
                uow.MergedDb.Connection.Insert(new TurkeyBroilerDeadBird
                {
                    Id = Guid.NewGuid().ToString(), LocationId = house, ActivityTick = day0 + oneDay + 1,
                    Gender = (int)Gender.Female, DeathReason_GeneralDeath = 10
                });
                // Committed before the read below, which opens its own readable unit of work.
                uow.Commit();
            }
            Dictionary<int, ProductionBirdCountData> days;
            using (var uow = dbService.CreateReadable())
                days = mApp.Get<TurkeyBroilerProductionsHelper>().GetDailyBirdsCount(uow, batch, 0, 3);

            // Day 1: 400 - 10 = 390 females, 600 males, 1,000 - 10 = 990 in all.
            Assert.Equal((990, 390, 600), (days[1].Total, days[1].Female, days[1].Male));
            // On day 3 the same totals show that the day-1 deaths are carried forward rather than
            // counted only on their own day.
            Assert.Equal((990, 390, 600), (days[3].Total, days[3].Female, days[3].Male));
        }

        [Fact]
        public void CampylobacterTestOpenedForCorrectionCannotBeDatedBeforeTheBatchStarted()
        {
            ProductionData batch = Batch(ProductionType.ChickenBroiler);
            var campylobacters = mApp.Get<ChickenBroilerCampylobacterController>();
            var added = Ok(campylobacters.GetAddData(batch.LocationId)).Data;
            // The add form is saved as it comes, without entering any field.
            Ok(campylobacters.CreateData(added.ModelData));

            var opened = Ok(campylobacters.GetEditData(added.ModelData.Model.Id)).Data;
            var date = (ITypeDateTimeObjProperty)opened.ModelData.Properties.Single(p => p.Metadata.Id == "activitytick");
            // The same floor as when the test was recorded: one tick after the batch's move-in.
            Assert.Equal((added.MinDateTick, added.MinDateTick), (opened.MinDateTick, date.Min));
            // The floor is a real limit, greater than 1, not a zero or minimal tick.
            Assert.True(date.Min > 1);

            // The test record is deleted so that later jobs find the broiler house's records as
            // they were.
            Ok(campylobacters.DeleteData(added.ModelData.Model.Id));
        }

        /// <summary>
        /// Adds a daily input through its controller's add form and answers its row in the day's
        /// records.
        /// </summary>
        string Recorded(dynamic controller, ProductionData batch, int day, params (string Id, object Value)[] values)
        {
            // The controllers of the different daily inputs are reached through dynamic, so each
            // call is bound at run time to whichever controller is passed in.
            dynamic form = Ok(controller.GetAddData(batch, day)).Data;
            // A lambda cannot be passed in a dynamic call without a delegate type, so it is cast
            // to Action<string>.
            Enter(form.ModelData.Properties, (Action<string>)(id => controller.HandleOnPropertyChanged(id, form)), values);
            Ok(controller.CreateData(form.ModelData, batch, day));
            string id = form.ModelData.Model.Id;
            List<DailyInputRecordData> records = Ok(controller.GetListData(batch, day)).Data;
            // Exactly one row of the day's list has the new record's id; its main label is the
            // text under test.
            return records.Single(r => r.DailyInputID == id).MainLabel;
        }

        [Fact]
        public void DailyInputsAreSavedListedAndShownOnTheDayCard()
        {
            ProductionData broiler = Batch(ProductionType.ChickenBroiler);
            // Each batch has its own current day, so the broiler and the layer are read
            // separately.
            int day = Overview(ProductionType.ChickenBroiler).CurrentBatchDay;
            ProductionData layer = Batch(ProductionType.LayerCommercial);
            int layerDay = Overview(ProductionType.LayerCommercial).CurrentBatchDay;

            // Water and feed are typed per bird and kept as the house's total; an egg weight is
            // listed per egg, an egg count as the sum of its classes.
            Assert.Equal(new[] { "1,480 g/bird", "300 mℓ/bird", "160 g/bird", "23.5 °C", "65.0 %", "13,800", "62 g" }, new[]
            {
                Recorded(mApp.Get<ChickenBroilerWeightDetailController>(), broiler, day, ("weight", 1480m)),
                Recorded(mApp.Get<ChickenBroilerWaterConsumptionDetailController>(), broiler, day, ("waterconsumptionperbird", 300m)),
                Recorded(mApp.Get<ChickenBroilerFeedConsumptionDetailController>(), broiler, day, ("feedconsumptionperbirdcalculated", 160m)),
                Recorded(mApp.Get<TemperatureDetailController>(), broiler, day, ("temperature", 23.5m)),
                Recorded(mApp.Get<HumidityDetailController>(), broiler, day, ("humidity", 65m)),
                Recorded(mApp.Get<LayerCommercialEggCountDetailController>(), layer, layerDay, ("generalclassa", 13500m), ("generalclassb", 300m)),
                Recorded(mApp.Get<LayerCommercialEggWeightDetailController>(), layer, layerDay, ("numofweighedegg", 100m), ("totalweight", 6200m)),
            });

            // The day cards of the overview show the day's values.
            var cards = Today(ProductionType.ChickenBroiler).DailyInputs.Where(i => i.InputType != DailyInputType.DeadBird)
                .Concat(Today(ProductionType.LayerCommercial).DailyInputs.Where(i => i.InputType == DailyInputType.EggCount || i.InputType == DailyInputType.EggWeight));
            // The day cards show the same values as the list, without the per-bird suffix; dead
            // birds are left out of the broiler's cards and only the egg inputs are taken from the
            // layer's, so the seven values line up in order with those above.
            Assert.Equal(new[] { "1,480 g", "300 mℓ", "160 g", "23.5 °C", "65.0 %", "13,800", "62 g" }, cards.Select(i => i.ActualValue1));
        }

        [Fact]
        public void DailyInputIsCorrectedAndDeleted()
        {
            ProductionData duck = Batch(ProductionType.Ducks);
            int day = Overview(ProductionType.Ducks).CurrentBatchDay;
            var controller = mApp.Get<DuckBroilerWeightDetailController>();
            var form = Ok(controller.GetAddData(duck, day)).Data;
            Enter(form.ModelData.Properties, id => controller.HandleOnPropertyChanged(id, form), ("weight", 2100m));
            Ok(controller.CreateData(form.ModelData, duck, day));
            string id = form.ModelData.Model.Id;

            // The correction opens the saved record by its id on the same batch day.
            var correction = Ok(controller.GetEditData(id, duck, day)).Data;
            Enter(correction.ModelData.Properties, p => controller.HandleOnPropertyChanged(p, correction), ("weight", 2250m));
            Ok(controller.UpdateData(correction.ModelData, duck, day));
            // The list now shows the corrected value, not 2,100.
            Assert.Equal("2,250 g/bird", Ok(controller.GetListData(duck, day)).Data.Single(r => r.DailyInputID == id).MainLabel);

            Ok(controller.DeleteData(id));
            // After the delete, the id is gone from the day's list.
            Assert.DoesNotContain(Ok(controller.GetListData(duck, day)).Data, r => r.DailyInputID == id);
        }

        [Fact]
        public void DailyWeightAggregateIsListedInPoundsPerBirdForUsUnits()
        {
            ProductionData broiler = Batch(ProductionType.ChickenBroiler);
            // The aggregate is placed on the day before the current batch day, its span set from
            // the helper's start and end ticks for that day.
            int day = Overview(ProductionType.ChickenBroiler).CurrentBatchDay - 1;
            var helper = mApp.Get<ProductionsHelper>();
            var settings = mApp.Get<ApplicationSettings>();
            // A machine's daily average of 1.5 kg, as the server sends it.
            var aggregate = new LocationWeightDailyAggr
            {
                Id = Guid.NewGuid().ToString(), FarmId = settings.SelectedFarm, LocationId = broiler.LocationId, Avg = 1.5m,
                FromTick = helper.GetBatchDayStartTick(broiler, day), ToTick = helper.GetBatchDayEndTick(broiler, day)
            };
            var dbService = mApp.Get<IDatabaseService>();
            using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
            {
                uow.Db.Connection.Insert(aggregate);
                uow.Commit();
            }
            // The unit setting is shared with every other test in the collection, so its value is
            // kept and restored in the finally block.
            int unitSystem = settings.UserUnitSystem;
            try
            {
                settings.UserUnitSystem = (int)UnitSystem.Us;
                var rows = Ok(mApp.Get<ChickenBroilerWeightDetailController>().GetListData(broiler, day)).Data;
                // 1.5 kg × 2.20462 lb per kg = 3.30693, shown to three decimals as 3.307 lb per
                // bird.
                Assert.Equal("3.307 lb/bird", rows.Single(r => r.DailyInputID == aggregate.Id).MainLabel);
            }
            finally
            {
                // Restored before the delete, so the setting returns even if the cleanup write
                // fails.
                settings.UserUnitSystem = unitSystem;
                using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
                {
                    // The aggregate row is removed so that later tests do not list it on this day.
                    uow.Db.Connection.Delete(aggregate);
                    uow.Commit();
                }
            }
        }
    }
}
