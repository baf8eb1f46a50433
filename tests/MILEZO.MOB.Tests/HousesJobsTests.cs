using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Houses.Core.Activities;
using MILEZO.MOB.Plugins.Houses.Core.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Plugins.Houses.Core.Activities.Disinfections;
using MILEZO.MOB.Plugins.Houses.Core.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Plugins.Houses.Core.Activities.PestControls;
using MILEZO.MOB.Plugins.Houses.Core.HouseLogs;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.Shared.Core.Enums;
using Xunit;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The Houses jobs on the demo farm through the Houses controllers as the app's
    /// container builds them: the houses overview and the house activities other than the
    /// cleaning (ControllerJobsTests), each on a record of its own.
    /// </summary>
    [Collection("demo app")]
    public class HousesJobsTests
    {
        readonly DemoApp mApp;

        public HousesJobsTests(DemoApp app) => mApp = app;

        [Fact]
        public void HousesOverviewShowsEachProducingHouseWithTheBroilersWeeklyFigures()
        {
            var houses = Ok(mApp.Get<HousesController>().GetListData()).Data.Data;

            // The breeder house has no overview of its own, so it is left out.
            Assert.Equal(new[] { "House 1 (Broiler)", "House 2 (Turkey)", "House 3 (Duck)", "House 4 (Layer)" }, houses.Select(h => h.LocationName).OrderBy(n => n));
            var broiler = (HousesPortraitDataChickenBroiler)houses.Single(h => h.ProductionType == (int)ProductionType.ChickenBroiler);
            Assert.True(broiler.PefAvailable);
            Assert.Equal(("97.38", "28", "1.41"), (broiler.LiveabilityText, broiler.MoveOutAgeText, broiler.WeightText));
            // The total FCR runs to today, so other jobs on the batch move it.
            Assert.Matches(@"^1\.\d\d$", broiler.FcrText);
            Assert.IsType<HousesPortraitDataLayerCommercial>(houses.Single(h => h.ProductionType == (int)ProductionType.LayerCommercial));
            // The turkeys, moved in weeks ago, have last week's FCR: that week's feed over its gain.
            var turkeyWeekFcr = ((HousesPortraitDataTurkeyBroiler)houses.Single(h => h.ProductionType == (int)ProductionType.Turkey)).WeekFcrGraph.Series.Single(s => s.Type == BarType.Actual);
            Assert.InRange(turkeyWeekFcr.Data.Single().Value, 2.5, 4);
        }

        /// <summary>
        /// Records the activity for the house, finds it under its name in the house log with its
        /// change queued, corrects the text field and deletes it.
        /// </summary>
        void RecordCorrectAndDelete<T>(IHouseActivityAddController<T> add, IHouseActivityEditController<T> edit, string house, string logName, string resource, string textId)
            where T : class, IModel, new()
        {
            ModelData<T> form = Ok(add.GetData(house)).Data;
            MasterChangeInfo change = Ok(add.SetData(form)).Data;
            string id = form.Model.Id;

            var logged = Ok(mApp.Get<HouseLogController>().GetData()).Data
                .Single(h => h.HouseName == "House 3 (Duck)").HouseLogRecords.Single(r => r.HouseLogId == id);
            Assert.Equal(logName, logged.LeftMainLabel);
            Assert.Equal(((int)ChangesStatus.Pending, (int)ChangesSubType.Create, resource, id), (change.Status, change.SubType, change.ResourceType, change.ObjectId));

            ModelData<T> correction = Ok(edit.GetData(id)).Data;
            correction.GetProperty(textId).Value = "Checked by the vet";
            correction.SetDirty(textId);
            Ok(edit.SetData(correction));
            Assert.Equal("Checked by the vet", Ok(edit.GetData(id)).Data.GetProperty(textId).Value);

            Ok(edit.DeleteData(id));
            Assert.DoesNotContain(Ok(mApp.Get<HouseLogController>().GetData()).Data.SelectMany(h => h.HouseLogRecords), r => r.HouseLogId == id);
        }

        [Fact]
        public void DrinkingSystemCleaningDisinfectionPestControlAndPowerSupplyTestAreLoggedCorrectedAndDeleted()
        {
            string house = Ok(mApp.Get<HousesController>().GetListData()).Data.Data.Single(h => h.LocationName == "House 3 (Duck)").LocationId;

            RecordCorrectAndDelete(mApp.Get<CleaningDrinkingSystemAddController>(), mApp.Get<CleaningDrinkingSystemEditController>(), house, "Cleaning-Drinking System", "locations/cleaningdrinkingsystems", "description");
            RecordCorrectAndDelete(mApp.Get<DisinfectionAddController>(), mApp.Get<DisinfectionEditController>(), house, "Disinfection", "locations/disinfections", "description");
            RecordCorrectAndDelete(mApp.Get<PestControlAddController>(), mApp.Get<PestControlEditController>(), house, "Pest Control", "locations/pestcontrols", "description");
            RecordCorrectAndDelete(mApp.Get<EmergencyPowerSupplyTestAddController>(), mApp.Get<EmergencyPowerSupplyTestEditController>(), house, "Emergency Power Supply Test", "locations/emergencypowersupplytest", "comment");

            // The pest control form offers the pesticide, the farm's only one picked.
            Assert.Equal("Rodent bait blocks", Ok(mApp.Get<PestControlAddController>().GetData(house)).Data.GetProperty("pesticideid")?.GetDisplay());
        }
    }
}
