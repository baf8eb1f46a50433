/*
 * Seeds the local databases with canned chicken-broiler and location demo records read from
 * per-language JSON, and removes them again. Load reads twelve JSON sets through the demo data
 * manager and computes one tick offset that moves the recorded history forward toward today. It
 * hands each set to a matching Insert method inside a single writable unit of work, which is
 * committed once at the end. Each Insert method converts response data to models, shifts their
 * ticks, stamps creator and modifier from the application settings, and writes the rows to Db and
 * to MergedDb; the six activity kinds also build ActivityLog rows that go to MergedDb only. Unload
 * deletes the same twelve tables from both databases, plus ActivityLog from MergedDb, inside a
 * unit of work the caller supplies and commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MOB.Common.DB;
using MOB.Common.Data.Helper;
using MOB.Common.Error;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.ChickenBroiler
{
    /// <summary>
    /// Implements IDemoDataLoader for broiler production; all work in Load runs synchronously on
    /// the calling thread, and the tasks it returns are already completed.
    /// </summary>
    public class ChickenBroilerDemoDataLoader : IDemoDataLoader
    {
        /// <summary>
        /// Reference tick subtracted from the farm's start of today in Load; a demo record whose
        /// tick equals StartTick plus TotalDays days is shifted exactly onto the start of today.
        /// </summary>
        private const long StartTick = 635924088000000000L;
        /// <summary>
        /// Length in days that the offset keeps before today; with the clamp in Load, records are
        /// only ever moved forward, never backward.
        /// </summary>
        private const int TotalDays = 122;

        /// <summary>
        /// Source of the writable unit of work used by Load; Unload instead receives one from its
        /// caller.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Supplies UserId, which is parsed as a Guid for every inserted row's CreatedBy and
        /// ModifiedBy.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Reads each JSON set, keyed by a DemoDataJson name and the current two-letter language.
        /// </summary>
        private readonly DemoDataManager mDemoDataManager;
        /// <summary>
        /// Gives the farm time zone, so "today" in the offset is the start of the farm's day.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Built here rather than injected; used only to wrap the CannotLoadDemoData error when
        /// Load fails.
        /// </summary>
        private readonly ProductionsErrorHelper mErrorHelper;

        /// <summary>
        /// The six activity managers are used only for CreateLogFromModel, which turns each
        /// inserted activity model into ActivityLog rows; the four raw input kinds and the two
        /// location kinds have no manager here and get no logs.
        /// </summary>
        private readonly Data.Productions.ChickenBroiler.Activities.MoveIns.ChickenBroilerMoveInManager mMoveInManager;
        private readonly Data.Productions.ChickenBroiler.Activities.MoveOuts.ChickenBroilerMoveOutManager mMoveOutManager;
        private readonly Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmptyManager mHouseEmptyManager;
        private readonly Data.Productions.ChickenBroiler.Activities.Treatments.ChickenBroilerTreatmentManager mTreatmentManager;
        private readonly Data.Productions.ChickenBroiler.Activities.Vaccinations.ChickenBroilerVaccinationManager mVaccinationManager;
        private readonly Data.Productions.ChickenBroiler.Activities.Campylobacters.ChickenBroilerCampylobacterManager mCampylobacterManager;

        /// <summary>
        /// Stores the injected services; nothing is read or written until Load or Unload is called.
        /// </summary>
        public ChickenBroilerDemoDataLoader(IDatabaseService dbService,
            ApplicationSettings appSettings,
            DemoDataManager demoDataManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            Data.Productions.ChickenBroiler.Activities.MoveIns.ChickenBroilerMoveInManager moveInManager,
            Data.Productions.ChickenBroiler.Activities.MoveOuts.ChickenBroilerMoveOutManager moveOutManager,
            Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmptyManager houseEmptyManager,
            Data.Productions.ChickenBroiler.Activities.Treatments.ChickenBroilerTreatmentManager treatmentManager,
            Data.Productions.ChickenBroiler.Activities.Vaccinations.ChickenBroilerVaccinationManager vaccinationManager,
            Data.Productions.ChickenBroiler.Activities.Campylobacters.ChickenBroilerCampylobacterManager campylobacterManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mDemoDataManager = demoDataManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            mErrorHelper = new ProductionsErrorHelper();

            mMoveInManager = moveInManager;
            mMoveOutManager = moveOutManager;
            mHouseEmptyManager = houseEmptyManager;
            mTreatmentManager = treatmentManager;
            mVaccinationManager = vaccinationManager;
            mCampylobacterManager = campylobacterManager;
        }

        /// <summary>
        /// Inserts all demo data in one pass and reports the outcome twice under the class name: as
        /// a completed task in the returned dictionary, and directly in results. Success yields an
        /// empty MilezoEventArgs. Any exception inside the try yields one carrying
        /// CannotLoadDemoData instead, so failures from that part are not thrown to the caller.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var dict = new Dictionary<string, Task>();

            MilezoEventArgs eventArgs;

            try
            {
                // Chooses the localized JSON variant; all twelve reads use this same language.
                var currentLanguage = LocaleHelper.CurrentTwoLetterISOLanguageName;
                var currentTick = DateTimeHelper.StartOfToday(mFarmTimeZoneHelper.FarmTimeZoneInfo).Ticks;
                // Worked example: if the farm's start of today is 130 days after StartTick, offset
                // = 130 − 122 = 8 days = 8 × 864,000,000,000 = 6,912,000,000,000 ticks. A record
                // at StartTick + 122 days then lands on today, and earlier records keep their
                // spacing.
                var timeOffset = (currentTick - StartTick) - TotalDays * TimeSpan.TicksPerDay;
                // Before StartTick plus 122 days the raw difference is negative; clamping to zero
                // leaves the JSON ticks unchanged instead of pulling the data into the past.
                if (timeOffset < 0)
                    timeOffset = 0;

                // All JSON is read before the unit of work opens, so a read failure reaches the
                // catch before any write has started. If a read returns null, its Insert method
                // skips that set.
                var campylobacterAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerCampylobacterResponseData>>(DemoDataJson.DEMO_BROILER_CAMPYLOBACTER, currentLanguage);
                var houseEmptyAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerHouseEmptyResponseData>>(DemoDataJson.DEMO_BROILER_HOUSE_EMPTY, currentLanguage);
                var moveInAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerMoveInResponseData>>(DemoDataJson.DEMO_BROILER_MOVEIN, currentLanguage);
                var moveOutAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerMoveOutResponseData>>(DemoDataJson.DEMO_BROILER_MOVEOUT, currentLanguage);
                var treatmentAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerTreatmentResponseData>>(DemoDataJson.DEMO_BROILER_TREATMENT, currentLanguage);
                var vaccinationAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerVaccinationResponseData>>(DemoDataJson.DEMO_BROILER_VACCINATION, currentLanguage);
                var deadBirdAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerDeadBirdResponseData>>(DemoDataJson.DEMO_BROILER_DEAD_BIRD, currentLanguage);
                var weightAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerWeightResponseData>>(DemoDataJson.DEMO_BROILER_WEIGHT, currentLanguage);
                var waterConsAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerWaterConsumptionResponseData>>(DemoDataJson.DEMO_BROILER_WATER_CONSUMPTION, currentLanguage);
                var feedConsAllData = mDemoDataManager.ReadJsonAs<IEnumerable<ChickenBroilerFeedConsumptionResponseData>>(DemoDataJson.DEMO_BROILER_FEED_CONSUMPTION, currentLanguage);
                var temperatureAllData = mDemoDataManager.ReadJsonAs<IEnumerable<LocationTemperatureResponseData>>(DemoDataJson.DEMO_BROILER_TEMPERATURE, currentLanguage);
                var humidityAllData = mDemoDataManager.ReadJsonAs<IEnumerable<LocationHumidityResponseData>>(DemoDataJson.DEMO_BROILER_HUMIDITY, currentLanguage);

                // One unit of work covers all twelve inserts. Commit runs only after every Insert
                // returns, so an exception in any of them leaves Commit unreached.
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    InsertCampylobacters(writableDb, campylobacterAllData, timeOffset);
                    InsertHouseEmpties(writableDb, houseEmptyAllData, timeOffset);
                    InsertMoveIns(writableDb, moveInAllData, timeOffset);
                    InsertMoveOuts(writableDb, moveOutAllData, timeOffset);
                    InsertTreatments(writableDb, treatmentAllData, timeOffset);
                    InsertVaccinations(writableDb, vaccinationAllData, timeOffset);
                    InsertDeadBirds(writableDb, deadBirdAllData, timeOffset);
                    InsertWeights(writableDb, weightAllData, timeOffset);
                    InsertWaterCons(writableDb, waterConsAllData, timeOffset);
                    InsertFeedCons(writableDb, feedConsAllData, timeOffset);
                    InsertTemperatures(writableDb, temperatureAllData, timeOffset);
                    InsertHumidities(writableDb, humidityAllData, timeOffset);

                    // Created before Commit but still inside the try: if Commit throws, the catch
                    // replaces it with the error result.
                    eventArgs = new MilezoEventArgs();
                    writableDb.Commit();
                }
            }
            catch (Exception ex)
            {
                // Logged as a warning with the full exception text, since the error info built
                // below is marked IgnoreLog.
                D.LogW(ex.ToString());
                eventArgs = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo<CoreErrorCode>(CoreErrorCode.CannotLoadDemoData, MobErrorType.IgnoreLog));
            }

            // Both entries use the class name as key. results.Add throws ArgumentException if
            // results already holds that key, and because this happens outside the try, that
            // exception reaches the caller.
            dict.Add(typeof(ChickenBroilerDemoDataLoader).Name, Task.FromResult(eventArgs));
            results.Add(typeof(ChickenBroilerDemoDataLoader).Name, eventArgs);

            // Wrapped in Task.FromResult to satisfy the interface; nothing is awaited.
            return Task.FromResult(dict);
        }

        /// <summary>
        /// Shared pattern of every Insert method: return on null input, convert with ToModel, shift
        /// tick fields by tickOffset, stamp user ids, then write the list to Db and to MergedDb. An
        /// empty set still reaches InsertAll, with an empty list.
        /// </summary>
        private void InsertCampylobacters(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerCampylobacterResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            // ToList materializes the models once, so the objects changed in the loop are the ones
            // inserted; enumerating the Select again would create fresh, unshifted models.
            var list = responseData.Select(x => x.ToModel()).ToList();
            var activityLogList = new List<ActivityLog>();
            foreach (var model in list)
            {
                // Done before CreateLogFromModel, so the manager sees the model in its final
                // shifted state.
                model.ActivityTick += tickOffset;

                // Guid.Parse runs for each model and throws on a UserId that is null or not a
                // Guid; that exception ends the whole load through the catch in Load.
                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                activityLogList.AddRange(mCampylobacterManager.CreateLogFromModel(model));
            }
            // The same model instances go into both databases; the MergedDb calls pass true as a
            // second argument, while the Db call does not.
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
            // Activity logs are written to MergedDb only; Unload mirrors this by clearing
            // ActivityLog there alone.
            writableDb.MergedDb.Connection.InsertAll(activityLogList, true);
        }

        /// <summary>
        /// Same steps as InsertCampylobacters, with logs built by the house-empty manager.
        /// </summary>
        private void InsertHouseEmpties(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerHouseEmptyResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            var activityLogList = new List<ActivityLog>();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                activityLogList.AddRange(mHouseEmptyManager.CreateLogFromModel(model));
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
            writableDb.MergedDb.Connection.InsertAll(activityLogList, true);
        }

        /// <summary>
        /// Like the other activity inserts, except that move-ins carry two tick fields.
        /// </summary>
        private void InsertMoveIns(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerMoveInResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            var activityLogList = new List<ActivityLog>();
            foreach (var model in list)
            {
                // Both ticks get the same offset, so the span from move-in to target move-out is
                // unchanged; for example, a 35-day plan stays 35 days after an 8-day shift.
                model.MoveInTick += tickOffset;
                model.TargetMoveOutTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                activityLogList.AddRange(mMoveInManager.CreateLogFromModel(model));
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
            writableDb.MergedDb.Connection.InsertAll(activityLogList, true);
        }

        /// <summary>
        /// Same steps as InsertCampylobacters for move-outs; only ActivityTick is shifted.
        /// </summary>
        private void InsertMoveOuts(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerMoveOutResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            var activityLogList = new List<ActivityLog>();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                activityLogList.AddRange(mMoveOutManager.CreateLogFromModel(model));
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
            writableDb.MergedDb.Connection.InsertAll(activityLogList, true);
        }


        /// <summary>
        /// Same steps as InsertCampylobacters, with logs built by the treatment manager.
        /// </summary>
        private void InsertTreatments(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerTreatmentResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            var activityLogList = new List<ActivityLog>();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                activityLogList.AddRange(mTreatmentManager.CreateLogFromModel(model));
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
            writableDb.MergedDb.Connection.InsertAll(activityLogList, true);
        }

        /// <summary>
        /// Same steps as InsertCampylobacters, with logs built by the vaccination manager.
        /// </summary>
        private void InsertVaccinations(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerVaccinationResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            var activityLogList = new List<ActivityLog>();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                activityLogList.AddRange(mVaccinationManager.CreateLogFromModel(model));
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
            writableDb.MergedDb.Connection.InsertAll(activityLogList, true);
        }

        /// <summary>
        /// Raw input inserts follow the same steps without any ActivityLog, so dead birds, weights,
        /// water and feed consumption add only model rows to Db and MergedDb.
        /// </summary>
        private void InsertDeadBirds(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerDeadBirdResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
            }
            // Without logs, only these two writes happen; ticks and user ids were set in the loop
            // above.
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
        }

        /// <summary>
        /// Same raw-input steps as InsertDeadBirds.
        /// </summary>
        private void InsertWeights(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerWeightResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
        }

        /// <summary>
        /// Same raw-input steps as InsertDeadBirds.
        /// </summary>
        private void InsertWaterCons(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerWaterConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
        }

        /// <summary>
        /// Same raw-input steps as InsertDeadBirds.
        /// </summary>
        private void InsertFeedCons(DatabaseUnitOfWork writableDb, IEnumerable<ChickenBroilerFeedConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
        }

        /// <summary>
        /// Location-level readings from the broiler JSON sets, shifted and stamped like the raw
        /// inputs; no logs are produced.
        /// </summary>
        private void InsertTemperatures(DatabaseUnitOfWork writableDb, IEnumerable<LocationTemperatureResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
        }

        /// <summary>
        /// Same steps as InsertTemperatures, for humidity readings.
        /// </summary>
        private void InsertHumidities(DatabaseUnitOfWork writableDb, IEnumerable<LocationHumidityResponseData> responseData, long tickOffset)
        {
            if (responseData == null)
                return;

            var list = responseData.Select(x => x.ToModel()).ToList();
            foreach (var model in list)
            {
                model.ActivityTick += tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
            }
            writableDb.Db.Connection.InsertAll(list);
            writableDb.MergedDb.Connection.InsertAll(list, true);
        }

        /// <summary>
        /// Reverses Load on the caller's unit of work; no Commit happens here, so the caller must
        /// commit. DeleteAll is given no filter, so nothing here limits removal to the rows Load
        /// inserted.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // Db tables first, matching the twelve kinds Load writes there; ActivityLog is left
            // alone in Db because Load never writes it there.
            writableDb.Db.Connection.DeleteAll<ChickenBroilerCampylobacter>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerHouseEmpty>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerMoveIn>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerMoveOut>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerTreatment>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerVaccination>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerDeadBird>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerWeight>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<LocationTemperature>();
            writableDb.Db.Connection.DeleteAll<LocationHumidity>();

            // MergedDb receives the same twelve deletions.
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerCampylobacter>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerHouseEmpty>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerVaccination>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerWeight>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<LocationTemperature>();
            writableDb.MergedDb.Connection.DeleteAll<LocationHumidity>();
            // Clears the logs built from the six activity kinds, which exist only in MergedDb.
            writableDb.MergedDb.Connection.DeleteAll<ActivityLog>();
        }
    }
}
