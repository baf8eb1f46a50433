/*
 * Seeds the duck broiler demo data set and removes it again. Load reads one JSON array per record
 * kind for the current two-letter language. It shifts every stored tick by a common offset derived
 * from the start of today in the farm's time zone, then writes all kinds through a single writable
 * unit of work into both Db and MergedDb. Movement, house-empty, treatment and vaccination records
 * also produce ActivityLog rows, which go only to MergedDb. Unload takes a unit of work from the
 * caller and deletes every row of the same tables from both databases.
 */
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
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

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.DuckBroiler
{
    /// <summary>
    /// Implements IDemoDataLoader for duck broilers. The only state it keeps is the injected
    /// services and managers.
    /// </summary>
    public class DuckBroilerDemoDataLoader : IDemoDataLoader
    {
        #region データ定義

        /// <summary>
        /// Reference tick that the demo records are laid out against. Subtracting it from the start
        /// of today gives how far the stored ticks have to move.
        /// </summary>
        private const long StartTick = 635924088000000000;

        /// <summary>
        /// Number of days the demo data is kept behind the start of today. It is subtracted as
        /// TotalDays * TimeSpan.TicksPerDay when the offset is computed.
        /// </summary>
        private const int TotalDays = 122;

        #endregion

        #region プロパティ

        /// <summary>
        /// Opens the writable unit of work that Load commits.
        /// </summary>
        private readonly IDatabaseService mDbService;

        /// <summary>
        /// Supplies the UserId that is parsed as a GUID and stamped into CreatedBy and ModifiedBy
        /// on every inserted row.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// Reads the localized demo JSON files and deserializes them into response data
        /// collections.
        /// </summary>
        private readonly DemoDataManager mDemoDataManager;

        /// <summary>
        /// Gives the farm time zone, which decides where "start of today" falls for the tick
        /// offset.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Builds the error info for the failure result. It is created in the constructor rather
        /// than injected.
        /// </summary>
        private readonly ProductionsErrorHelper mErrorHelper;

        /// <summary>
        /// The activity managers are used only through CreateLogFromModel, which turns a shifted
        /// model into the ActivityLog rows stored with it.
        /// </summary>
        private readonly Data.Productions.DuckBroiler.Activities.MoveIns.DuckBroilerMoveInManager mMoveInManager;

        private readonly Data.Productions.DuckBroiler.Activities.Moves.DuckBroilerMoveManager mMoveManager;

        private readonly Data.Productions.DuckBroiler.Activities.MoveOuts.DuckBroilerMoveOutManager mMoveOutManager;

        private readonly Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmptyManager mHouseEmptyManager;

        private readonly Data.Productions.DuckBroiler.Activities.Treatments.DuckBroilerTreatmentManager mTreatmentManager;

        private readonly Data.Productions.DuckBroiler.Activities.Vaccinations.DuckBroilerVaccinationManager mVaccinationManager;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Stores the injected services. No data is read and no database work is done until Load is
        /// called.
        /// </summary>
        public DuckBroilerDemoDataLoader(IDatabaseService dbService, ApplicationSettings appSettings, DemoDataManager demoDataManager, 
            FarmTimeZoneHelper farmTimeZoneHelper, Data.Productions.DuckBroiler.Activities.MoveIns.DuckBroilerMoveInManager moveInManager,
            Data.Productions.DuckBroiler.Activities.Moves.DuckBroilerMoveManager moveManager,
            Data.Productions.DuckBroiler.Activities.MoveOuts.DuckBroilerMoveOutManager moveOutManager,
            Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmptyManager houseEmptyManager,
            Data.Productions.DuckBroiler.Activities.Treatments.DuckBroilerTreatmentManager treatmentManager,
            Data.Productions.DuckBroiler.Activities.Vaccinations.DuckBroilerVaccinationManager vaccinationManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mDemoDataManager = demoDataManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mErrorHelper = new ProductionsErrorHelper();

            mMoveInManager = moveInManager;
            mMoveManager = moveManager;
            mMoveOutManager = moveOutManager;
            mHouseEmptyManager = houseEmptyManager;
            mTreatmentManager = treatmentManager;
            mVaccinationManager = vaccinationManager;
        }

        #endregion

        #region IDemoDataLoader

        /// <summary>
        /// Runs synchronously. The returned task and the task inside the dictionary are already
        /// completed. Failures are reported through the MilezoEventArgs stored under this class's
        /// name and are never thrown.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            // Holds a single entry keyed by this class's name, whether loading succeeds or fails.
            var tasks = new Dictionary<string, Task>();
            MilezoEventArgs result;

            try
            {
                // Selects which localized variant of each demo JSON file is read.
                var localeTwoName = LocaleHelper.CurrentTwoLetterISOLanguageName;
                var farmTimeZone = mFarmTimeZoneHelper.FarmTimeZoneInfo;
                // Worked example: if the start of today is 200 days after StartTick, the offset is
                // (200 - 122) days of ticks, which is 78 days. A record stored at StartTick + 10
                // days then lands at StartTick + 88 days, which is 112 days before today. All
                // kinds use the same offset, so the gaps between records are kept.
                var targetTick = DateTimeHelper.StartOfToday(farmTimeZone).Ticks - StartTick - TotalDays * TimeSpan.TicksPerDay;

                // マイナスの場合には、0を挿入する
                if (targetTick < 0) { targetTick = 0; }

                // Activity kinds are read first. Their insert methods also create ActivityLog
                // rows.
                var responseDataMoveIn = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerMoveInResponseData>>(DemoDataJson.DEMO_DUCK_MOVEIN, localeTwoName);
                var responseDataMove = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerMoveResponseData>>(DemoDataJson.DEMO_DUCK_MOVE, localeTwoName);
                var responseDataMoveOut = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerMoveOutResponseData>>(DemoDataJson.DEMO_DUCK_MOVEOUT, localeTwoName);
                var responseDataHouseEmpty = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerHouseEmptyResponseData>>(DemoDataJson.DEMO_DUCK_HOUSE_EMPTY, localeTwoName);
                var responseDataTreatment = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerTreatmentResponseData>>(DemoDataJson.DEMO_DUCK_TREATMENT, localeTwoName);
                var responseDataVaccination = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerVaccinationResponseData>>(DemoDataJson.DEMO_DUCK_VACCINATION, localeTwoName);

                // Measurement kinds are inserted without any activity log.
                var responseDataDeadBird = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerDeadBirdResponseData>>(DemoDataJson.DEMO_DUCK_DEAD_BIRD, localeTwoName);
                var responseDataWeight = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerWeightResponseData>>(DemoDataJson.DEMO_DUCK_WEIGHT, localeTwoName);
                var responseDataWaterCons = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerWaterConsumptionResponseData>>(DemoDataJson.DEMO_DUCK_WATER_CONSUMPTION, localeTwoName);
                var responseDataFeedCons = mDemoDataManager.ReadJsonAs<IEnumerable<DuckBroilerFeedConsumptionResponseData>>(DemoDataJson.DEMO_DUCK_FEED_CONSUMPTION, localeTwoName);

                // Temperature and humidity use the shared location models, but they come from
                // duck-specific demo files and are removed by Unload like the other kinds.
                var responseDataTemp = mDemoDataManager.ReadJsonAs<IEnumerable<LocationTemperatureResponseData>>(DemoDataJson.DEMO_DUCK_TEMPERATURE, localeTwoName);
                var responseDataHumi = mDemoDataManager.ReadJsonAs<IEnumerable<LocationHumidityResponseData>>(DemoDataJson.DEMO_DUCK_HUMIDITY, localeTwoName);

                // All kinds are written through one unit of work. Commit is reached only if every
                // insert succeeds. Any exception, including a UserId that is not a GUID, skips the
                // commit and turns into the CannotLoadDemoData result.
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    InsertMoveIns(writableDb, responseDataMoveIn, targetTick);
                    InsertMoves(writableDb, responseDataMove, targetTick);
                    InsertMoveOuts(writableDb, responseDataMoveOut, targetTick);
                    InsertHouseEmpties(writableDb, responseDataHouseEmpty, targetTick);
                    InsertTreatments(writableDb, responseDataTreatment, targetTick);
                    InsertVaccinations(writableDb, responseDataVaccination, targetTick);
                    InsertDeadBirds(writableDb, responseDataDeadBird, targetTick);
                    InsertWeights(writableDb, responseDataWeight, targetTick);
                    InsertWaterCons(writableDb, responseDataWaterCons, targetTick);
                    InsertFeedCons(writableDb, responseDataFeedCons, targetTick);
                    InsertTemperatures(writableDb, responseDataTemp, targetTick);
                    InsertHumidities(writableDb, responseDataHumi, targetTick);

                    // The success result is set before Commit. If Commit throws, the catch block
                    // replaces it with the failure result, so a failed commit is never reported as
                    // success.
                    result = new MilezoEventArgs();
                    writableDb.Commit();
                }
            }
            catch (Exception exception)
            {
                // The full exception text goes to the warning log. Callers only see the generic
                // CannotLoadDemoData error.
                D.LogW(exception.ToString());

                // Every exception thrown inside the try ends here, including failures while
                // reading JSON. No exception escapes Load.
                result = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(CoreErrorCode.CannotLoadDemoData, MobErrorType.LogicalProblem));
            }

            // Task.FromResult gives a task that has already completed, so callers that await the
            // dictionary entries do not wait on any work.
            tasks.Add(typeof(DuckBroilerDemoDataLoader).Name, Task.FromResult(result));

            // Dictionary.Add throws if the key is already present. Because this line sits outside
            // the try, the caller must pass a results dictionary that does not yet contain this
            // class's name.
            results.Add(typeof(DuckBroilerDemoDataLoader).Name, result);

            return Task.FromResult(tasks);
        }

        /// <summary>
        /// Null response data means the kind is skipped. An empty collection still reaches the
        /// InsertAll calls with empty lists.
        /// </summary>
        private void InsertMoveIns(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerMoveInResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

            // ToList materializes the converted models so the tick and user changes in the loop
            // are applied to the same objects that are inserted.
            var models = responseData.Select(x => x.ToModel()).ToList();
            var logs = new List<ActivityLog>();

            foreach (var model in models)
            {
                // Both ticks move by the same offset, so the planned length between move-in and
                // target move-out is kept.
                model.MoveInTick = model.MoveInTick + tickOffset;
                model.TargetMoveOutTick = model.TargetMoveOutTick + tickOffset;

                // Guid.Parse runs for every model and field. A null UserId throws
                // ArgumentNullException and a non-GUID value throws FormatException, and either
                // one aborts the whole load.
                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);

                // Logs are built only after the ticks are shifted and the user fields are set, so
                // whatever the manager reads from the model already has the final values.
                logs.AddRange(mMoveInManager.CreateLogFromModel(model));
            }

            // The same model list goes to Db and to MergedDb, while the logs go only to MergedDb.
            // That matches Unload, which clears ActivityLog only from MergedDb.
            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(logs, true);
        }

        /// <summary>
        /// Same flow as InsertMoveIns, except that only ActivityTick is shifted and logs come from
        /// the move manager.
        /// </summary>
        private void InsertMoves(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerMoveResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

            var models = responseData.Select(x => x.ToModel()).ToList();
            var logs = new List<ActivityLog>();

            foreach (var model in models)
            {
                model.ActivityTick = model.ActivityTick + tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);

                logs.AddRange(mMoveManager.CreateLogFromModel(model));
            }

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(logs, true);
        }

        /// <summary>
        /// Shifts ActivityTick by the offset and gets its logs from the move-out manager.
        /// Everything else matches the other activity inserts.
        /// </summary>
        private void InsertMoveOuts(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerMoveOutResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

            var models = responseData.Select(x => x.ToModel()).ToList();
            var logs = new List<ActivityLog>();

            foreach (var model in models)
            {
                model.ActivityTick = model.ActivityTick + tickOffset;

                model.CreatedBy = Guid.Parse(mAppSettings.UserId);
                model.ModifiedBy = Guid.Parse(mAppSettings.UserId);

                logs.AddRange(mMoveOutManager.CreateLogFromModel(model));
            }

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(logs, true);
        }

        /// <summary>
        /// House-empty records follow the same pattern, with logs from the house-empty manager.
        /// </summary>
        private void InsertHouseEmpties(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerHouseEmptyResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

            var models = responseData.Select(x => x.ToModel()).ToList();
            var logs = new List<ActivityLog>();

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

        /// <summary>
        /// Treatment records follow the same pattern, with logs from the treatment manager.
        /// </summary>
        private void InsertTreatments(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerTreatmentResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

            var models = responseData.Select(x => x.ToModel()).ToList();
            var logs = new List<ActivityLog>();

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

        /// <summary>
        /// Vaccination records follow the same pattern, with logs from the vaccination manager.
        /// </summary>
        private void InsertVaccinations(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerVaccinationResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

            var models = responseData.Select(x => x.ToModel()).ToList();
            var logs = new List<ActivityLog>();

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

        /// <summary>
        /// Measurement inserts skip log creation, so they write the shifted models to Db and
        /// MergedDb only.
        /// </summary>
        private void InsertDeadBirds(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerDeadBirdResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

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

        /// <summary>
        /// Feed consumption follows the dead bird pattern: shift ActivityTick, stamp the user,
        /// insert into both databases.
        /// </summary>
        private void InsertFeedCons(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerFeedConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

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

        /// <summary>
        /// Water consumption rows get the same offset and user stamping as the other measurements.
        /// </summary>
        private void InsertWaterCons(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerWaterConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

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

        /// <summary>
        /// Weight rows get the same offset and user stamping as the other measurements.
        /// </summary>
        private void InsertWeights(DatabaseUnitOfWork writableDb, IEnumerable<DuckBroilerWeightResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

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

        /// <summary>
        /// Location temperatures are shifted by the same duck-based offset, so they stay aligned
        /// with the duck records.
        /// </summary>
        private void InsertTemperatures(DatabaseUnitOfWork writableDb, IEnumerable<LocationTemperatureResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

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

        /// <summary>
        /// Location humidities are handled exactly like temperatures.
        /// </summary>
        private void InsertHumidities(DatabaseUnitOfWork writableDb, IEnumerable<LocationHumidityResponseData> responseData, long tickOffset)
        {
            if (responseData == null) return;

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

        /// <summary>
        /// Runs inside the caller's unit of work and does not commit. Committing, or disposing
        /// without committing, is left to the caller. It deletes every row of each table, not only
        /// the rows Load inserted.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // Db is cleared first, for the same twelve model types that Load inserts.
            writableDb.Db.Connection.DeleteAll<DuckBroilerMoveIn>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerMove>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerMoveOut>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerHouseEmpty>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerTreatment>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerVaccination>();

            writableDb.Db.Connection.DeleteAll<DuckBroilerDeadBird>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerWeight>();

            writableDb.Db.Connection.DeleteAll<LocationTemperature>();
            writableDb.Db.Connection.DeleteAll<LocationHumidity>();

            // MergedDb is cleared for the same twelve types, since Load writes each model list to
            // both databases.
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerMove>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerHouseEmpty>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerVaccination>();

            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerWeight>();

            writableDb.MergedDb.Connection.DeleteAll<LocationTemperature>();
            writableDb.MergedDb.Connection.DeleteAll<LocationHumidity>();

            // Every ActivityLog row in MergedDb is removed, because the activity inserts put their
            // logs only there.
            writableDb.MergedDb.Connection.DeleteAll<ActivityLog>();
        }

        #endregion
    }
}
