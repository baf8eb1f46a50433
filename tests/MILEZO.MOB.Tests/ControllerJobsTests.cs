/*
 * Drives controllers and managers taken from the shared demo app, each test making a record of its
 * own and reading it back through a list, detail or log controller, or straight from the database.
 * Most jobs follow one path: get an add or edit form, change its model, report the change with
 * HandleOnPropertyChanged or SetDirty, save it, then read it again, with Ok unwrapping every
 * controller result. Writes made through a manager happen in a writable unit of work that is
 * committed before a controller reads the record. Database checks open a readable unit of work and
 * dispose of it when done. The climate test changes the user's unit system and puts it back in a
 * finally block, so later tests on the shared app see the setting they started with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues.Property;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.PowerFailures;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers;
using MILEZO.MOB.Plugins.Houses.Core.Activities.Cleanings;
using MILEZO.MOB.Plugins.Houses.Core.HouseLogs;
using MILEZO.MOB.Plugins.MasterData.Core;
using MILEZO.MOB.Plugins.MasterData.Core.Medicaments;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Logs;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FillLevels.Controllers.Add;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs.Controllers;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using MOB.Common.DB;
using Xunit;
using CleaningProperties = MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties;
using FarmLogType = MILEZO.Shared.Plugins.Main.Farm.ActivityCategoryType;
using MedicamentProperties = MILEZO.MOB.Data.Masterdata.Medicaments.Property;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The data jobs on the demo farm through the controllers (or managers) as the app's container
    /// builds them: daily inputs, master data, house, production, silo and farm activities. Every
    /// job works on a record of its own, so the shared demo farm stays as loaded.
    /// </summary>
    [Collection("demo app")]
    public class ControllerJobsTests
    {
        /// <summary>The demo farm's medicament ("Amoxicillin 50%").</summary>
        const string DemoMedicamentId = "00000016-0000-4000-8000-000000000001";
        /// <summary>
        /// The durations below are written as multiples of 86400, the seconds in a day, so 3 * Day
        /// is 259200 for three treatment days.
        /// </summary>
        const int Day = 86400;

        /// <summary>
        /// xUnit hands every class in the "demo app" collection the same instance, so records made
        /// here stay in the farm for the other tests.
        /// </summary>
        readonly DemoApp mApp;

        public ControllerJobsTests(DemoApp app) => mApp = app;

        /// <summary>
        /// Single throws if the farm has no running location of that type, or more than one.
        /// </summary>
        ProductionData RunningBatch(ProductionType type) =>
            Ok(mApp.Get<ProductionsOverviewController>().GetLocationsData()).Data.Single(l => l.ProdData.ProductionType == type).ProdData;

        [Fact]
        public void DeadBirdsRecordedTodayAreReadBackAndQueuedForSync()
        {
            ProductionData batch = RunningBatch(ProductionType.ChickenBroiler);
            // The overview's current batch day puts the dead birds on today's day of the batch.
            int today = Ok(mApp.Get<ProductionsOverviewController>().GetOverviewData(batch)).Data.CurrentBatchDay;
            var controller = mApp.Get<ChickenBroilerDeadBirdDetailController>();

            DeadBirdData<ChickenBroilerDeadBird> form = Ok(controller.GetAddData(batch, today)).Data;
            // Setting the model field alone does not tell the form; HandleOnPropertyChanged with
            // the property's id passes on the change the screen would report.
            form.ModelData.Model.DeathReason_GeneralDeath = 7;
            controller.HandleOnPropertyChanged(GeneralDeathProperty.METADATA_ID, form);
            // CreateData returns the change queued for sync, and its Id is used below to find that
            // row in the database.
            MasterChangeInfo change = Ok(controller.CreateData(form.ModelData, batch, today)).Data;
            string id = form.ModelData.Model.Id;

            // The list row for the new input shows its total as text in MainLabel, so 7 general
            // deaths read as "7".
            Assert.Equal("7", Ok(controller.GetListData(batch, today)).Data.Single(r => r.DailyInputID == id).MainLabel);
            using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateReadable())
            {
                // With only general deaths entered (7), the stored record's TotalDeath is 7 as
                // well.
                Assert.Equal(7, mApp.Get<ChickenBroilerDeadBirdManager>().GetData(uow, id).TotalDeath);
                MasterChangeInfo queued = uow.Db.Connection.Find<MasterChangeInfo>(change.Id);
                // The queued change must be pending, a create, for the "broiler/deadbirds"
                // resource, and point at the new record's id.
                Assert.Equal(((int)ChangesStatus.Pending, (int)ChangesSubType.Create, "broiler/deadbirds", id),
                             (queued.Status, queued.SubType, queued.ResourceType, queued.ObjectId));
            }
        }

        [Fact]
        public void MedicamentIsCorrectedAndThenDeleted()
        {
            // The medicament is created through the manager for the selected farm and then
            // corrected through the controller; 3 * Day is three treatment days.
            var medicament = new Medicament { FarmId = mApp.Get<ApplicationSettings>().SelectedFarm, Name = "Enrofloxacin 10%", Dosage = 1.5M, TreatmentDays = 3 * Day };
            // The commit has to happen before the controller loads the record by id in its own
            // unit of work.
            using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateWritable(true))
            {
                mApp.Get<MedicamentManager>().CreateBySelectedFarm(uow, medicament);
                uow.Commit();
            }
            var controller = mApp.Get<MedicamentController>();

            ModelData form = Ok(controller.GetDetailData(medicament.Id)).Data;
            ((Medicament)form.Model).Dosage = 2.5M;
            ((Medicament)form.Model).WaitingTime = 7 * Day;
            // Only Dosage and WaitingTime are marked dirty; the assertion below checks that Name
            // and TreatmentDays keep their first values.
            form.SetDirty(MedicamentProperties.DosageProperty.METADATA_ID);
            form.SetDirty(MedicamentProperties.WaitingTimeProperty.METADATA_ID);
            Ok(controller.UpdateData(form));

            var corrected = (Medicament)Ok(controller.GetDetailData(medicament.Id)).Data.Model;
            Assert.Equal(("Enrofloxacin 10%", 2.5M, 3 * Day, 7 * Day), (corrected.Name, corrected.Dosage, corrected.TreatmentDays, corrected.WaitingTime));

            Ok(controller.DeleteData(medicament.Id));
            // After the delete, the overview list no longer holds the medicament's id.
            Assert.DoesNotContain(Ok(controller.GetOverviewData()).Data, m => m.Id == medicament.Id);
        }

        [Fact]
        public void SupplierAddedThroughTheMasterDataScreenIsListed()
        {
            // The controller is looked up by its resource path, as the master data screen does,
            // rather than taken from the container by type.
            IMasterDataController controller = mApp.Get<MasterDataControllerHelper>().GetController("masterdata/suppliers");

            // A null id gives a blank form for a new supplier, and its Id is used to find the
            // supplier after it is created.
            ModelData form = Ok(controller.GetDetailData(null)).Data;
            var supplier = (Supplier)form.Model;
            supplier.Name = "Nordland Hatchery";
            supplier.City = "Oldenburg";
            Ok(controller.CreateData(form));

            Assert.Contains(Ok(controller.GetOverviewData()).Data, s => s.Id == supplier.Id && s.Name == "Nordland Hatchery");
            Assert.Equal("Oldenburg", ((Supplier)Ok(controller.GetDetailData(supplier.Id)).Data.Model).City);
        }

        [Fact]
        public void SupplierFormRefusesAnEmptyName()
        {
            IMasterDataController controller = mApp.Get<MasterDataControllerHelper>().GetController("masterdata/suppliers");
            ModelData form = Ok(controller.GetDetailData(null)).Data;
            // Single throws unless the form has exactly one property with the metadata id "name".
            var name = form.Properties.Single(p => p.Metadata.Id == "name");

            // Validate returns null when the value passes; on the blank form it returns a result
            // whose Message gives the required-field text.
            Assert.Equal("Name field is required.", name.Validate()?.Message);
            name.Value = "Nordland Hatchery";
            Assert.Null(name.Validate());
        }

        [Fact]
        public void HouseCleaningShowsInTheHouseLogAndIsCorrectedAndDeleted()
        {
            // The cleaning goes on the turkey batch's house, which the house log lists as "House 2
            // (Turkey)".
            string house = RunningBatch(ProductionType.Turkey).LocationId;
            var add = mApp.Get<CleaningAddController>();
            var edit = mApp.Get<CleaningEditController>();

            ModelData<LocationCleaning> form = Ok(add.GetData(house)).Data;
            form.Model.Method = "High-pressure washer";
            Ok(add.SetData(form));
            string id = form.Model.Id;

            // A house log record is matched to the cleaning because its HouseLogId equals the
            // cleaning's Id.
            var logged = Ok(mApp.Get<HouseLogController>().GetData()).Data
                .Single(h => h.HouseName == "House 2 (Turkey)").HouseLogRecords.Single(r => r.HouseLogId == id);
            Assert.Equal("Cleaning", logged.LeftMainLabel);

            ModelData<LocationCleaning> correction = Ok(edit.GetData(id)).Data;
            correction.Model.Dosage = 0.02M;
            // Only Dosage is marked dirty, so Method and LocationId must come back as first saved.
            correction.SetDirty(CleaningProperties.DosageProperty.METADATA_ID);
            Ok(edit.SetData(correction));
            LocationCleaning corrected = Ok(edit.GetData(id)).Data.Model;
            Assert.Equal((0.02M, "High-pressure washer", house), (corrected.Dosage, corrected.Method, corrected.LocationId));

            Ok(edit.DeleteData(id));
            Assert.DoesNotContain(Ok(mApp.Get<HouseLogController>().GetData()).Data.SelectMany(h => h.HouseLogRecords), r => r.HouseLogId == id);
        }

        [Fact]
        public void TreatmentOfTheBroilerBatchShowsInItsProductionLog()
        {
            ProductionData batch = RunningBatch(ProductionType.ChickenBroiler);
            var controller = mApp.Get<ChickenBroilerTreatmentController>();

            // The add form is opened for the batch's location id, not for the batch itself.
            var form = Ok(controller.GetAddData(batch.LocationId)).Data.ModelData;
            form.Model.MedicamentId = DemoMedicamentId;
            form.Model.Dosage = 20;
            form.Model.DosageUnit = (int)DosageUnit.MgkgLiveWeight;
            form.Model.TreatmentDays = 5 * Day;
            form.Model.WaitingTime = 1 * Day;
            form.Model.Description = "Respiratory infection";
            Ok(controller.CreateData(form));

            var treatment = Ok(controller.GetEditData(form.Model.Id)).Data.ModelData.Model;
            Assert.Equal((DemoMedicamentId, 5 * Day, "Respiratory infection"), (treatment.MedicamentId, treatment.TreatmentDays, treatment.Description));
            var logged = Ok(mApp.Get<ActivityLogController>().GetData(ProductionType.ChickenBroiler, batch.LocationId)).Data.Single(l => l.ObjId == form.Model.Id);
            // The log entry carries the treatment's resource path and the name "Treatment".
            Assert.Equal(("broiler/treatments", "Treatment"), (logged.ResourceId, logged.Name));
        }

        [Fact]
        public void SiloFillLevelShowsInTheSiloLog()
        {
            Silo silo;
            using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateReadable())
            {
                // The silo with the lowest Priority value is taken; the unit of work is closed
                // before the controller runs.
                silo = mApp.Get<SiloManager>().GetDataQueryBySelectedFarm(uow).OrderBy(s => s.Priority).First();
            }
            var controller = mApp.Get<SiloFillLevelController>();

            var form = Ok(controller.GetData(silo.Id)).Data;
            // The log shows 7300 as "7,300.0 kg": grouped thousands, one decimal place and the
            // unit.
            form.FillLevelActivity.Amount = 7300;
            Ok(controller.SetData(form));

            var logged = Ok(mApp.Get<SiloLogController>().GetData()).Data
                .Single(s => s.SiloName == silo.Name).SiloLogRecords.Single(r => r.SiloLogId == form.FillLevelActivity.Id);
            Assert.Equal(("Fill Level", "7,300.0 kg"), (logged.LeftMainLabel, logged.RightLabel));
        }

        [Fact]
        public void PowerFailureShowsInTheActivityLogFilteredToTheFarm()
        {
            var controller = mApp.Get<PowerFailureAddController>();

            // A power failure belongs to the farm, so the form is opened for the selected farm's
            // id.
            var form = Ok(controller.GetData(mApp.Get<ApplicationSettings>().SelectedFarm)).Data;
            form.Model.Description = "Grid outage, generator started";
            Ok(controller.SetData(form));

            // Only rows of the farm category are kept, and the new record is the one whose id
            // matches; its name is the farm's name.
            var logged = Ok(mApp.Get<ActivityLogOverviewController>().GetData()).Data
                .Where(r => r.ActivityLog.CategoryType == (int)FarmLogType.Farm).Single(r => r.ActivityLog.Id == form.Model.Id);
            Assert.Equal(("farms/powerfailures", "Demo Farm"), (logged.ActivityLog.ResourceId, logged.ActivityLog.Name));
        }

        [Fact]
        public void RemindersCreatedTogetherStayTwoRecordsWhenTheirTableIsMergedAgain()
        {
            var reminders = mApp.Get<BatchReminderManager>();
            var dbService = mApp.Get<IDatabaseService>();
            // A new GUID as the location means no other reminder is stored under it, so the read
            // below finds only these two.
            string house = Guid.NewGuid().ToString();
            var first = new BatchReminder { Id = Guid.NewGuid().ToString(), LocationId = house, BatchDay = 3, Description = "Check water" };
            var second = new BatchReminder { Id = Guid.NewGuid().ToString(), LocationId = house, BatchDay = 7, Description = "Weigh birds" };
            using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
            {
                // Both reminders are created in one call and one unit of work.
                reminders.CreateBySelectedFarm(uow, new List<BatchReminder> { first, second });
                uow.Commit();
            }

            // A download of the resource merges the still pending changes into the merged table.
            using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
            {
                // An empty list stands for a download with no records for this resource; the two
                // pending reminders must come out as two records with their own ids and days.
                reminders.UpdateLocalData(uow, new List<BatchReminder>());
                uow.Commit();
            }

            using (DatabaseUnitOfWork uow = dbService.CreateReadable())
            {
                // Ordering by BatchDay fixes the order to compare: day 3, then day 7.
                var stored = reminders.GetBatchRemindersByLocation(uow, house).ToList().OrderBy(r => r.BatchDay)
                    .Select(r => (r.Id, r.BatchDay, r.Description));
                Assert.Equal(new[] { (first.Id, 3, "Check water"), (second.Id, 7, "Weigh birds") }, stored);
            }
        }

        [Fact]
        public void ClimateCurveTemperaturesInFahrenheitAcceptTheirCelsiusRange()
        {
            var settings = mApp.Get<ApplicationSettings>();
            // The user's unit system is saved here and restored in the finally block.
            int unitSystem = settings.UserUnitSystem;
            try
            {
                // Under the US unit system the converted values of these properties are in
                // Fahrenheit.
                settings.UserUnitSystem = (int)UnitSystem.Us;
                // Each property gets an empty CurveClimateValue of its own and is initialized
                // before any value is set.
                var max = new TemperatureMaxProperty(settings) { Obj = new CurveClimateValue() };
                var min = new TemperatureMinProperty(settings) { Obj = new CurveClimateValue() };
                max.Initialize();
                min.Initialize();

                // (77 − 32) × 5 / 9 = 25 and (68 − 32) × 5 / 9 = 20, so both values lie within the
                // Celsius range.
                max.ConvertedNumericValue = 77m; // 25 °C
                min.ConvertedNumericValue = 68m; // 20 °C

                Assert.Null(max.Validate());
                Assert.Null(min.Validate());
                // The range is rounded because conversion can give fractions; 0 °C × 9 / 5 + 32 =
                // 32 °F and 40 °C × 9 / 5 + 32 = 104 °F.
                Assert.Equal((32m, 104m), (Math.Round(max.ConvertedMin.Value), Math.Round(max.ConvertedMax.Value)));
                Assert.Equal((32m, 104m), (Math.Round(min.ConvertedMin.Value), Math.Round(min.ConvertedMax.Value)));
            }
            finally
            {
                settings.UserUnitSystem = unitSystem;
            }
        }
    }
}
