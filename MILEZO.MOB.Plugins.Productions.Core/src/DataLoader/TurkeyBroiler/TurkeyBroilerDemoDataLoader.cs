/*
 * Seeds a turkey-broiler demo data set into two databases and can remove it again. Load reads
 * sixteen locale-specific JSON arrays through the demo data manager. It moves the tick values of
 * each record by one offset, computed from the start of today in the farm's time zone, and stamps
 * each record with the configured user id. All records are inserted inside a single writable unit
 * of work that is committed only after the last insert. Activity records also get activity-log
 * rows built by their matching manager, and those rows go only to the merged database. Unload
 * deletes the same tables from both databases, plus the activity logs from the merged one, and
 * leaves committing to its caller.
 */
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MOB.Common.Data.Helper;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.TurkeyBroiler
{
    /// <summary>
    /// Implements IDemoDataLoader for turkey-broiler production. The activity managers it holds are
    /// used only to turn inserted activity models into activity-log rows, not to insert the models
    /// themselves.
    /// </summary>
    public class TurkeyBroilerDemoDataLoader : IDemoDataLoader
    {
        /// <summary>
        /// Tick base that the demo JSON ticks are measured against. With the offset built in Load,
        /// a stored tick equal to StartTick lands 122 days before the start of today, and StartTick
        /// plus 122 days lands exactly on the start of today.
        /// </summary>
        const long StartTick = 635924088000000000L;
        /// <summary>
        /// Length of the demo window in days. Together with StartTick it sets how far back from
        /// today the shifted records begin.
        /// </summary>
        const int TotalDays = 122;
        /// <summary>
        /// Supplies the writable unit of work that Load opens itself. Unload instead works on a
        /// unit of work handed in by its caller.
        /// </summary>
        readonly IDatabaseService mDbService;
        /// <summary>
        /// Only UserId is read from the settings. It is parsed as a Guid twice for each record,
        /// once for CreatedBy and once for ModifiedBy.
        /// </summary>
        readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Reads the demo JSON for a file key and a two-letter language code and returns it as the
        /// requested type.
        /// </summary>
        readonly DemoDataManager mDemoDataManager;
        /// <summary>
        /// Supplies the farm's time zone, so the tick offset is anchored to the start of today in
        /// that zone as DateTimeHelper computes it.
        /// </summary>
        readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        /// <summary>
        /// Built in the constructor rather than injected. It is used only to build the
        /// CannotLoadDemoData error info in Load's catch block.
        /// </summary>
        readonly ProductionsErrorHelper mErrorHelper;
        /// <summary>
        /// Each activity manager from here down is called only through CreateLogFromModel, which
        /// turns one inserted activity model into activity-log rows.
        /// </summary>
        readonly Data.Productions.TurkeyBroiler.Activities.MoveIns.TurkeyBroilerMoveInManager mMoveInManager;
        readonly Data.Productions.TurkeyBroiler.Activities.Moves.TurkeyBroilerMoveManager mMoveManager;
        readonly Data.Productions.TurkeyBroiler.Activities.MoveOuts.TurkeyBroilerMoveOutManager mMoveOutManager;
        readonly Data.Productions.TurkeyBroiler.Activities.SplitGenders.TurkeyBroilerSplitGenderManager mSplitGenderManager;
        readonly Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmptyManager mHouseEmptyManager;
        readonly Data.Productions.TurkeyBroiler.Activities.Treatments.TurkeyBroilerTreatmentManager mTreatmentManager;
        readonly Data.Productions.TurkeyBroiler.Activities.Vaccinations.TurkeyBroilerVaccinationManager mVaccinationManager;
        readonly Data.Productions.TurkeyBroiler.Activities.Campylobacters.TurkeyBroilerCampylobacterManager mCampylobacterManager;
        readonly Data.Productions.TurkeyBroiler.Activities.GritFeedings.TurkeyBroilerGritFeedingManager mGritFeedingManager;
        readonly Data.Productions.TurkeyBroiler.Activities.LitterQualities.TurkeyBroilerLitterQualityManager mLitterQualityManager;

        /// <summary>
        /// Stores the injected services and creates the error helper. No argument is null-checked
        /// here, so a missing dependency only surfaces when Load or an insert method uses it.
        /// </summary>
        public TurkeyBroilerDemoDataLoader(IDatabaseService dbService,
                                            ApplicationSettings appSettings,
                                            DemoDataManager demoDataManager,
                                            FarmTimeZoneHelper farmTimeZoneHelper,
                                            Data.Productions.TurkeyBroiler.Activities.MoveIns.TurkeyBroilerMoveInManager moveInManager,
                                            Data.Productions.TurkeyBroiler.Activities.Moves.TurkeyBroilerMoveManager moveManager,
                                            Data.Productions.TurkeyBroiler.Activities.MoveOuts.TurkeyBroilerMoveOutManager moveOutManager,
                                            Data.Productions.TurkeyBroiler.Activities.SplitGenders.TurkeyBroilerSplitGenderManager splitGenderManager,
                                            Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmptyManager houseEmptyManager,
                                            Data.Productions.TurkeyBroiler.Activities.Treatments.TurkeyBroilerTreatmentManager treatmentManager,
                                            Data.Productions.TurkeyBroiler.Activities.Vaccinations.TurkeyBroilerVaccinationManager vaccinationManager,
                                            Data.Productions.TurkeyBroiler.Activities.Campylobacters.TurkeyBroilerCampylobacterManager campylobacterManager,
                                            Data.Productions.TurkeyBroiler.Activities.GritFeedings.TurkeyBroilerGritFeedingManager gritFeedingManager,
                                            Data.Productions.TurkeyBroiler.Activities.LitterQualities.TurkeyBroilerLitterQualityManager litterQualityManager)
        {
            // Fields are plain assignments in the order of the parameters; nothing is read or
            // called during construction.
            mDbService = dbService;
            mAppSettings = appSettings;
            mDemoDataManager = demoDataManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mErrorHelper = new ProductionsErrorHelper();
            mMoveInManager = moveInManager;
            mMoveManager = moveManager;
            mMoveOutManager = moveOutManager;
            mSplitGenderManager = splitGenderManager;
            mHouseEmptyManager = houseEmptyManager;
            mTreatmentManager = treatmentManager;
            mVaccinationManager = vaccinationManager;
            mCampylobacterManager = campylobacterManager;
            mGritFeedingManager = gritFeedingManager;
            mLitterQualityManager = litterQualityManager;
        }

        /// <summary>
        /// Does all its work synchronously and hands back tasks that are already complete. The
        /// outcome is reported twice: as a completed task in the returned dictionary and as a value
        /// added to the caller's results dictionary, both under this class's name.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results,
                                                    bool isFirstTime,
                                                    CancellationTokenSource cts)
        {
            // Receives exactly one entry, keyed by this loader's type name, whose task wraps the
            // success or error result.
            var farmIdTaskPair = new Dictionary<string, Task>();
            // Assigned on the success path just before Commit and in the catch block, so it always
            // holds a value by the time both dictionaries are filled.
            MilezoEventArgs result;

            try
            {
                // Chooses which language variant of each demo JSON file is read; all sixteen reads
                // use the same code.
                string txtLocale = LocaleHelper.CurrentTwoLetterISOLanguageName;
                // Example: if the farm's start of today is T, firstTick is T minus StartTick minus
                // 105,408,000,000,000 ticks (122 × 864,000,000,000). Adding it to a stored tick
                // moves the whole demo set so that its 122-day window ends at T, and gaps between
                // records stay the same.
                long firstTick = DateTimeHelper.StartOfToday(mFarmTimeZoneHelper.FarmTimeZoneInfo).Ticks - StartTick - ((TotalDays) * TimeSpan.TicksPerDay); //(122 Total Demo Days);

                #region Handle negative first tick
                // When today is too close to StartTick for a full window, the offset would be
                // negative. It is clamped to zero, so the stored ticks are inserted unshifted
                // instead of being moved earlier.
                if (firstTick < 0)
                {
                    // With a zero offset the tick additions in the insert methods leave every tick
                    // as read from JSON.
                    firstTick = 0;
                }
                #endregion

                #region  Handle File
                // All sixteen files are read before any database is opened, so a read or
                // deserialisation failure lands in the catch block before a unit of work exists. A
                // file that yields null is skipped later by the null check in its insert method.
                IEnumerable<TurkeyBroilerMoveInResponseData> moveInsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerMoveInResponseData>>(DemoDataJson.DEMO_TURKEY_MOVEIN, txtLocale);
                IEnumerable<TurkeyBroilerMoveResponseData> movesResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerMoveResponseData>>(DemoDataJson.DEMO_TURKEY_MOVE, txtLocale);
                IEnumerable<TurkeyBroilerMoveOutResponseData> moveOutsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerMoveOutResponseData>>(DemoDataJson.DEMO_TURKEY_MOVEOUT, txtLocale);
                IEnumerable<TurkeyBroilerSplitGenderResponseData> splitGendersResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerSplitGenderResponseData>>(DemoDataJson.DEMO_TURKEY_SPLIT_GENDER, txtLocale);
                IEnumerable<TurkeyBroilerHouseEmptyResponseData> HousesEmptyResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerHouseEmptyResponseData>>(DemoDataJson.DEMO_TURKEY_HOUSE_EMPTY, txtLocale);
                IEnumerable<TurkeyBroilerTreatmentResponseData> treatmentsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerTreatmentResponseData>>(DemoDataJson.DEMO_TURKEY_TREATMENT, txtLocale);
                IEnumerable<TurkeyBroilerVaccinationResponseData> vaccinationsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerVaccinationResponseData>>(DemoDataJson.DEMO_TURKEY_VACCINATION, txtLocale);
                IEnumerable<TurkeyBroilerCampylobacterResponseData> campylobacterResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerCampylobacterResponseData>>(DemoDataJson.DEMO_TURKEY_CAMPYLOBACTER, txtLocale);
                IEnumerable<TurkeyBroilerGritFeedingResponseData> gritFeedingsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerGritFeedingResponseData>>(DemoDataJson.DEMO_TURKEY_GRIT_FEEDING, txtLocale);
                IEnumerable<TurkeyBroilerLitterQualityResponseData> litterQualityResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerLitterQualityResponseData>>(DemoDataJson.DEMO_TURKEY_MAINTAIN_LITTER_QUALITY, txtLocale);
                // From here on the files hold raw inputs and location readings. Their insert
                // methods only shift ticks and stamp users; they build no activity logs.
                IEnumerable<TurkeyBroilerDeadBirdResponseData> deadBirdsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerDeadBirdResponseData>>(DemoDataJson.DEMO_TURKEY_DEAD_BIRD, txtLocale);
                IEnumerable<TurkeyBroilerWeightResponseData> weightsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerWeightResponseData>>(DemoDataJson.DEMO_TURKEY_WEIGHT, txtLocale);
                IEnumerable<TurkeyBroilerWaterConsumptionResponseData> waterConsumptionsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerWaterConsumptionResponseData>>(DemoDataJson.DEMO_TURKEY_WATER_CONSUMPTION, txtLocale);
                IEnumerable<TurkeyBroilerFeedConsumptionResponseData> feedConsumptionsResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<TurkeyBroilerFeedConsumptionResponseData>>(DemoDataJson.DEMO_TURKEY_FEED_CONSUMPTION, txtLocale);
                // Temperature and humidity records use location types rather than turkey-broiler
                // types, but they take the same tick offset so they line up with the production
                // data.
                IEnumerable<LocationTemperatureResponseData> temperaturesData = mDemoDataManager.ReadJsonAs<IEnumerable<LocationTemperatureResponseData>>(DemoDataJson.DEMO_TURKEY_TEMPERATURE, txtLocale);
                IEnumerable<LocationHumidityResponseData> humiditiesResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<LocationHumidityResponseData>>(DemoDataJson.DEMO_TURKEY_HUMIDITY, txtLocale);
                #endregion


                // One writable unit of work covers all sixteen insert calls, so they share the
                // single Commit at the end of this block.
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    //Do insertions
                    //Activities
                    InsertMoveIns(writableDb, moveInsResponseData, firstTick);
                    // Activities are inserted first, then raw inputs, then location data. Each
                    // call finishes its writes to Db and MergedDb before the next call starts.
                    InsertMoves(writableDb, movesResponseData, firstTick);
                    InsertMoveOuts(writableDb, moveOutsResponseData, firstTick);
                    InsertSplitGenders(writableDb, splitGendersResponseData, firstTick);
                    InsertHouseEmpties(writableDb, HousesEmptyResponseData, firstTick);
                    InsertTreatments(writableDb, treatmentsResponseData, firstTick);
                    InsertVaccinations(writableDb, vaccinationsResponseData, firstTick);
                    InsertCampylobacters(writableDb, campylobacterResponseData, firstTick);
                    InsertGritFeedings(writableDb, gritFeedingsResponseData, firstTick);
                    InsertLitterQualitys(writableDb, litterQualityResponseData, firstTick);
                    //Inputs
                    InsertDeadBirds(writableDb, deadBirdsResponseData, firstTick);
                    // Weights are inserted after dead birds and before water and feed consumption;
                    // every call receives the same firstTick.
                    InsertWeights(writableDb, weightsResponseData, firstTick);
                    InsertWaterCons(writableDb, waterConsumptionsResponseData, firstTick);
                    InsertFeedCons(writableDb, feedConsumptionsResponseData, firstTick);
                    //Locations
                    InsertTemperatures(writableDb, temperaturesData, firstTick);
                    // Humidities are the last insert before the result is created and the unit of
                    // work is committed.
                    InsertHumidities(writableDb, humiditiesResponseData, firstTick);
                    //Completed successfully
                    result = new MilezoEventArgs();
                    // Reached only when every insert returned normally. On an exception, control
                    // leaves the using block and the unit of work is disposed without Commit being
                    // called.
                    writableDb.Commit();
                }
            }
            catch (Exception e)
            {
                // Any failure, including a UserId that Guid.Parse cannot read, is logged as a
                // warning and turned into a CannotLoadDemoData result instead of being
                // rethrown.
                D.LogW(e.ToString());
                // The error is tagged with MobErrorType.LOG and wrapped in the result. Callers
                // therefore see the failure through the result object, not through a thrown
                // exception.
                MobErrorInfo milezoMobError = mErrorHelper.GetMobErrorInfo(CoreErrorCode.CannotLoadDemoData, MobErrorType.LOG);
                // Replaces the result, so only one outcome is reported; with the success result
                // being set just before Commit, a Commit that throws also ends here.
                result = new MilezoEventArgs(milezoMobError);
            }

            // Both dictionaries use the class's type name as key. Dictionary.Add throws if that
            // key is already present, and these lines sit outside the try, so such an exception
            // reaches the caller.
            farmIdTaskPair.Add(typeof(TurkeyBroilerDemoDataLoader).Name, Task.FromResult(result));
            results.Add(typeof(TurkeyBroilerDemoDataLoader).Name, result);
            // The returned task is already complete, so awaiting it never yields.
            return Task.FromResult(farmIdTaskPair);
        }

        /// <summary>
        /// Shifts both the move-in tick and the target move-out tick by the same offset, which
        /// keeps the planned stay from the JSON intact. For example, two ticks ten days apart
        /// before the shift are still ten days apart after it.
        /// </summary>
        private void InsertMoveIns(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerMoveInResponseData> responseData, long tickOffset)
        {
            // A null array from ReadJsonAs inserts nothing. An empty array produces empty model
            // and log lists that are passed to InsertAll as they are.
            if (responseData != null)
            {
                // ToList materialises the models once. The tick and user changes in the loop
                // therefore apply to the same instances that InsertAll later writes, instead of to
                // fresh copies from a re-run Select.
                var models = responseData.Select(x => x.ToModel()).ToList();
                // Collects the log rows for all move-ins, so they can be inserted in one call
                // after the models.
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    // Offsets are added, not assigned: a stored tick of zero becomes exactly
                    // firstTick.
                    model.MoveInTick = model.MoveInTick + tickOffset;
                    model.TargetMoveOutTick = model.TargetMoveOutTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    // Built after the shifts and user stamps, so the manager sees each model with
                    // its final tick and user values.
                    logs.AddRange(mMoveInManager.CreateLogFromModel(model));
                }

                // Models go to both Db and MergedDb, while log rows go only to MergedDb. Unload
                // mirrors this by clearing ActivityLog from MergedDb alone.
                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Same flow as InsertMoveIns, but a move has a single ActivityTick to shift, and its logs
        /// come from the move manager.
        /// </summary>
        private void InsertMoves(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerMoveResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    // Only ActivityTick is moved; any other time values on the model keep what the
                    // JSON held.
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mMoveManager.CreateLogFromModel(model));
                }

                // Models are written to Db before MergedDb; an exception in either call ends the
                // load through Load's catch without a Commit.
                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Move-outs follow the move flow: one ActivityTick shift, user stamps, then log rows from
        /// the move-out manager.
        /// </summary>
        private void InsertMoveOuts(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerMoveOutResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    // Each model may produce several log rows, so AddRange is used rather than
                    // Add.
                    logs.AddRange(mMoveOutManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Split-gender records get the same single-tick shift. Their log rows come from the
        /// split-gender manager and are written only to MergedDb.
        /// </summary>
        private void InsertSplitGenders(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerSplitGenderResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mSplitGenderManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// House-empty records follow the same pattern. Their logs are built per model and inserted
        /// as one batch after both model inserts.
        /// </summary>
        private void InsertHouseEmpties(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerHouseEmptyResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mHouseEmptyManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Treatment records: ActivityTick shifted, users stamped, logs from the treatment manager,
        /// then models to both databases and logs to MergedDb.
        /// </summary>
        private void InsertTreatments(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerTreatmentResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mTreatmentManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Vaccination records use the vaccination manager for their logs; otherwise they are
        /// handled exactly like treatments.
        /// </summary>
        private void InsertVaccinations(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerVaccinationResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mVaccinationManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Campylobacter records: same shift-stamp-log sequence, with logs from the campylobacter
        /// manager.
        /// </summary>
        private void InsertCampylobacters(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerCampylobacterResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mCampylobacterManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Grit-feeding records: same sequence, with logs from the grit-feeding manager.
        /// </summary>
        private void InsertGritFeedings(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerGritFeedingResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mGritFeedingManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }
        /// <summary>
        /// Litter-quality records are the last activity type inserted. Their logs come from the
        /// litter-quality manager and are the last log rows Load writes.
        /// </summary>
        private void InsertLitterQualitys(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerLitterQualityResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<Data.Logs.ActivityLog>();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                    logs.AddRange(mLitterQualityManager.CreateLogFromModel(model));
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(logs, true);
            }
        }

        /// <summary>
        /// Raw input records produce no activity-log rows. Only the tick shift, the user stamps and
        /// the two model inserts remain.
        /// </summary>
        private void InsertDeadBirds(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerDeadBirdResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();

                foreach (var model in models)
                {
                    // Shifted by the same offset as the activities, so each count stays on the
                    // same relative day as the activities around it.
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                // Written to both Db and MergedDb, which matches the two DeleteAll calls Unload
                // makes for this type.
                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }
        /// <summary>
        /// Feed consumption follows the dead-bird pattern: shift, stamp, then insert into both
        /// databases with no logs.
        /// </summary>
        private void InsertFeedCons(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerFeedConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }
        /// <summary>
        /// Water consumption follows the same no-log pattern as feed consumption.
        /// </summary>
        private void InsertWaterCons(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerWaterConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }
        /// <summary>
        /// Weight records follow the same no-log pattern. Load calls this method before the water
        /// and feed inserts.
        /// </summary>
        private void InsertWeights(DatabaseUnitOfWork writableDb, IEnumerable<TurkeyBroilerWeightResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }
        /// <summary>
        /// Location temperatures share the offset of the production data. They are inserted without
        /// logs into both databases.
        /// </summary>
        private void InsertTemperatures(DatabaseUnitOfWork writableDb, IEnumerable<LocationTemperatureResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }
        /// <summary>
        /// Location humidities follow the temperature pattern. Their insert is the last step before
        /// Load's Commit.
        /// </summary>
        private void InsertHumidities(DatabaseUnitOfWork writableDb, IEnumerable<LocationHumidityResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var models = responseData.Select(x => x.ToModel()).ToList();

                foreach (var model in models)
                {
                    model.ActivityTick = model.ActivityTick + tickOffset;
                    model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    model.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(models, true);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }

        /// <summary>
        /// Clears each table that Load fills, first in Db and then in MergedDb, and finally
        /// ActivityLog in MergedDb only. It calls no Commit, so the caller's unit of work decides
        /// whether the deletions are kept.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            //Cross all activity tables
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerMoveIn>();
            // Calls follow the same type order as Load's inserts: activities, then raw inputs,
            // then location data.
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerMove>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerMoveOut>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerSplitGender>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerHouseEmpty>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerTreatment>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerVaccination>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerCampylobacter>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerGritFeeding>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerLitterQuality>();
            // Raw input tables are cleared here on Db; the same four are cleared again on MergedDb
            // below.
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerDeadBird>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerWeight>();
            // Location tables are cleared through this loader as well, because Load writes
            // temperature and humidity rows alongside the turkey-broiler data.
            writableDb.Db.Connection.DeleteAll<LocationTemperature>();
            writableDb.Db.Connection.DeleteAll<LocationHumidity>();
            // The same sixteen tables are cleared again on the merged database, because each
            // insert method wrote its models to both connections.
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerMove>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerSplitGender>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerHouseEmpty>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerVaccination>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerCampylobacter>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerGritFeeding>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerLitterQuality>();
            // Merged-database copies of the raw input tables, matching the second InsertAll call
            // in each input insert method.
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerWeight>();
            writableDb.MergedDb.Connection.DeleteAll<LocationTemperature>();
            writableDb.MergedDb.Connection.DeleteAll<LocationHumidity>();
            // Activity logs are cleared only from MergedDb, because that is the only place the
            // activity insert methods wrote them.
            writableDb.MergedDb.Connection.DeleteAll<Data.Logs.ActivityLog>();
        }
    }
}
