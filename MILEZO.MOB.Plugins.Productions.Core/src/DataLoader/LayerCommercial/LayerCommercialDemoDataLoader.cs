/*
 * Loads a fixed set of layer-commercial demo records from bundled JSON, shifts their timestamps
 * relative to the farm's current day, stamps them with the configured user, and writes them
 * through one writable database unit of work; Unload clears the same tables again. Load reads
 * thirteen JSON sets first, then runs thirteen Insert methods in order inside a single unit of
 * work and commits only after all of them return. Each Insert method turns response data into
 * models with ToModel, adds the shared tick offset, and inserts the models into both Db and
 * MergedDb. The five activity kinds also build ActivityLog rows through their injected managers
 * and insert them into MergedDb only. Any exception becomes a critical CannotLoadDemoData result
 * instead of being thrown, and that result is reported both in the returned dictionary and in the
 * caller's results dictionary under this class's name.
 */
namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.LayerCommercial
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;
    using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
    using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Weights;
    using MILEZO.MOB.Core.DataLoader;
    using MILEZO.MOB.Core.Error;
    using MILEZO.MOB.Data.Helper;
    using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
    using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
    using MILEZO.MOB.Data.Logs;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
    using MILEZO.MOB.Data.Settings;
    using MILEZO.MOB.Plugins.Productions.Core.Errors;
    using global::MOB.Common.Data.Helper;
    using global::MOB.Common.DB;
    using global::MOB.Common.Error;
    using global::MOB.Common.Util;

    /// <summary>
    /// Layer commercial demo stores loader.
    /// </summary>
    public class LayerCommercialDemoDataLoader : IDemoDataLoader
    {
        /// <summary>
        /// Baseline tick that Load subtracts from the farm's start of today; together with
        /// TotalDays it decides how far every demo timestamp is moved.
        /// </summary>
        private const long StartTick = 635924088000000000L;
        /// <summary>
        /// Day span used in the offset: 122 days is 122 × 864,000,000,000 = 105,408,000,000,000
        /// ticks, which is subtracted along with StartTick.
        /// </summary>
        private const int TotalDays = 122;

        /// <summary>
        /// The database service creates the writable unit of work, the settings supply the user id
        /// stamped on every record, the demo data manager reads the bundled JSON, and the time zone
        /// helper gives the farm time zone for the start of today.
        /// </summary>
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly DemoDataManager mDemoDataManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Built in the constructor rather than injected, and used only in Load's catch block to
        /// build the critical error result.
        /// </summary>
        private readonly ProductionsErrorHelper mErrorHelper;

        /// <summary>
        /// Used only to build ActivityLog rows for inserted activity models; the input kinds have
        /// no manager and produce no logs.
        /// </summary>
        private readonly Data.Productions.LayerCommercial.Activities.MoveIns.LayerCommercialMoveInManager mMoveInManager;
        private readonly Data.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOutManager mMoveOutManager;
        private readonly Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmptyManager mHouseEmptyManager;
        private readonly Data.Productions.LayerCommercial.Activities.Treatments.LayerCommercialTreatmentManager mTreatmentManager;
        private readonly Data.Productions.LayerCommercial.Activities.Vaccinations.LayerCommercialVaccinationManager mVaccinationManager;

        /// <summary>
        /// Only stores references; a null service is not detected here but when Load first uses it,
        /// and the resulting exception is caught there like any other.
        /// </summary>
        public LayerCommercialDemoDataLoader(
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            DemoDataManager demoDataManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            Data.Productions.LayerCommercial.Activities.MoveIns.LayerCommercialMoveInManager moveInManager,
            Data.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOutManager moveOutManager,
            Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmptyManager houseEmptyManager,
            Data.Productions.LayerCommercial.Activities.Treatments.LayerCommercialTreatmentManager treatmentManager,
            Data.Productions.LayerCommercial.Activities.Vaccinations.LayerCommercialVaccinationManager vaccinationManager)
        {
            this.mDbService = dbService;
            this.mAppSettings = appSettings;
            this.mDemoDataManager = demoDataManager;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;

            this.mErrorHelper = new ProductionsErrorHelper();

            this.mMoveInManager = moveInManager;
            this.mMoveOutManager = moveOutManager;
            this.mHouseEmptyManager = houseEmptyManager;
            this.mTreatmentManager = treatmentManager;
            this.mVaccinationManager = vaccinationManager;
        }

        /// <summary>
        /// Loads the specified <paramref name="results"/> and registers them into the writeable database.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            // Load does all its work synchronously and returns an already completed task; the
            // dictionary holds one entry, this loader's name mapped to a completed task carrying
            // its result.
            var ret = new Dictionary<string, Task>();

            // Assigned on both paths: an empty MilezoEventArgs once all inserts ran, or an
            // error-carrying one in the catch block.
            MilezoEventArgs value;
            try
            {
                // The two-letter language name is passed to every JSON read below.
                var locale = LocaleHelper.CurrentTwoLetterISOLanguageName;

                // Moves the demo timeline so that a record stamped StartTick plus 122 days lands
                // on the farm's start of today: it becomes StartTick + 122 days + (today −
                // StartTick − 122 days) = today. For example, if today starts 200 days after
                // StartTick, the offset is 78 days, that is 78 × 864,000,000,000 =
                // 67,392,000,000,000 ticks.
                long tickOffset = DateTimeHelper.StartOfToday(this.mFarmTimeZoneHelper.FarmTimeZoneInfo).Ticks - StartTick - (TotalDays * TimeSpan.TicksPerDay);
                // When today starts less than 122 days after StartTick the result is negative and
                // is clamped to 0, so the JSON timestamps are kept as they are and records stamped
                // after today stay after today.
                if (tickOffset < 0)
                {
                    tickOffset = 0;
                }

                // All JSON is read before the database is opened, so a read failure goes to the
                // catch block before anything is written; a set that comes back null is skipped by
                // its Insert method.
                var houseEmptyResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialHouseEmptyResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_HOUSE_EMPTY,
                    locale);
                var moveInResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialMoveInResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_MOVEIN,
                    locale);
                var moveOutResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialMoveOutResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_MOVEOUT,
                    locale);
                var treatmentResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialTreatmentResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_TREATMENT,
                    locale);
                var vaccinationResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialVaccinationResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_VACCINATION,
                    locale);
                var deadBirdResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialDeadBirdResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_DEAD_BIRD,
                    locale);
                var weightResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialWeightResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_WEIGHT,
                    locale);
                var waterConResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialWaterConsumptionResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_WATER_CONSUMPTION,
                    locale);
                var feedConResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialFeedConsumptionResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_FEED_CONSUMPTION,
                    locale);
                var tempResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LocationTemperatureResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_TEMPERATURE,
                    locale);
                var humResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LocationHumidityResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_HUMIDITY,
                    locale);
                var eggWeightResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialEggWeightResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_EGG_WEIGHT,
                    locale);
                var eggCountResponseData = this.mDemoDataManager.ReadJsonAs<IEnumerable<LayerCommercialEggCountResponseData>>(
                    DemoDataJson.DEMO_LAYER_COMMERCIAL_EGG_COUNT,
                    locale);

                // One unit of work covers all thirteen inserts; Commit is reached only if every
                // insert returned, so any exception skips it and goes straight to the catch block.
                using (var writableDb = this.mDbService.CreateWritable(true))
                {
                    // Activity kinds first; these five also produce ActivityLog rows. No insert
                    // feeds a value to a later one, as each uses only its own data and the shared
                    // offset.
                    this.InsertHouseEmpties(writableDb, houseEmptyResponseData, tickOffset);
                    this.InsertMoveIns(writableDb, moveInResponseData, tickOffset);
                    this.InsertMoveOuts(writableDb, moveOutResponseData, tickOffset);
                    this.InsertTreatments(writableDb, treatmentResponseData, tickOffset);
                    this.InsertVaccinations(writableDb, vaccinationResponseData, tickOffset);

                    // Raw inputs and location readings: model rows only, no activity logs.
                    this.InsertDeadBirds(writableDb, deadBirdResponseData, tickOffset);
                    this.InsertWeights(writableDb, weightResponseData, tickOffset);
                    this.InsertWaterCons(writableDb, waterConResponseData, tickOffset);
                    this.InsertFeedCons(writableDb, feedConResponseData, tickOffset);
                    this.InsertTemperatures(writableDb, tempResponseData, tickOffset);
                    this.InsertHumidities(writableDb, humResponseData, tickOffset);
                    this.InsertEggWeights(writableDb, eggWeightResponseData, tickOffset);
                    this.InsertEggCounts(writableDb, eggCountResponseData, tickOffset);

                    // The success result is built before Commit; if Commit throws, the catch block
                    // replaces it with the error result.
                    value = new MilezoEventArgs();

                    writableDb.Commit();
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged as a warning, and the caller gets a critical
                // CannotLoadDemoData error result in place of the exception.
                D.LogW(ex.ToString());
                value = new MilezoEventArgs(
                    this.mErrorHelper.GetMobErrorInfo<CoreErrorCode>(
                        MILEZO.MOB.Core.Error.CoreErrorCode.CannotLoadDemoData,
                        MobErrorType.Critical));
            }

            // Both adds sit outside the try block: Dictionary.Add throws ArgumentException if
            // results already holds this loader's name, and that exception reaches the caller as
            // is.
            ret.Add(
                typeof(LayerCommercialDemoDataLoader).Name,
                Task.FromResult(value));

            results.Add(
                typeof(LayerCommercialDemoDataLoader).Name,
                value);

            return Task.FromResult(ret);
        }

        /// <summary>
        /// Shape shared by all activity inserts: convert each item with ToModel, shift its tick by
        /// the offset, stamp creator and modifier with the configured user, then collect the logs
        /// the manager builds from that model. Models go into Db and MergedDb; logs go into
        /// MergedDb only, which matches Unload deleting ActivityLog only there.
        /// </summary>
        private void InsertHouseEmpties(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialHouseEmptyResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                // ToList materializes the models once, so the objects changed in the loop are the
                // ones inserted; enumerating the Select again would run ToModel again.
                var dateList = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<ActivityLog>();

                foreach (var a in dateList)
                {
                    // CreateLogFromModel receives the model only after its tick and user fields
                    // have been set.
                    a.ActivityTick += tickOffset;
                    // Guid.Parse throws FormatException for a UserId that is not a GUID and
                    // ArgumentNullException for null; either ends in Load's catch block before
                    // Commit.
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);

                    logs.AddRange(this.mHouseEmptyManager.CreateLogFromModel(a));
                }

                // The same model list is inserted into both connections of the unit of work.
                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(logs);
            }
        }

        /// <summary>
        /// Same flow as the other activity inserts, but a move-in has two ticks, MoveInTick and
        /// TargetMoveOutTick, and both get the same offset so the gap between them is kept; with a
        /// 78-day offset, a 100-day gap stays 100 days.
        /// </summary>
        private void InsertMoveIns(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialMoveInResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<ActivityLog>();

                foreach (var a in dateList)
                {
                    a.MoveInTick += tickOffset;
                    a.TargetMoveOutTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);

                    logs.AddRange(this.mMoveInManager.CreateLogFromModel(a));
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(logs);
            }
        }

        /// <summary>
        /// Shifts ActivityTick only and builds its logs with the move-out manager.
        /// </summary>
        private void InsertMoveOuts(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialMoveOutResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<ActivityLog>();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);

                    logs.AddRange(this.mMoveOutManager.CreateLogFromModel(a));
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(logs);
            }
        }

        /// <summary>
        /// Same flow as house empties, with logs built by the treatment manager.
        /// </summary>
        private void InsertTreatments(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialTreatmentResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<ActivityLog>();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);

                    logs.AddRange(this.mTreatmentManager.CreateLogFromModel(a));
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(logs);
            }
        }


        /// <summary>
        /// Same flow as house empties, with logs built by the vaccination manager.
        /// </summary>
        private void InsertVaccinations(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialVaccinationResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();
                var logs = new List<ActivityLog>();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);

                    logs.AddRange(this.mVaccinationManager.CreateLogFromModel(a));
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(logs);
            }
        }

        /// <summary>
        /// Input inserts share this shape: no manager and no log rows, only the tick shift, user
        /// stamping and insertion into Db and MergedDb; an empty set passes through the loop
        /// unchanged.
        /// </summary>
        private void InsertDeadBirds(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialDeadBirdResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Same input flow as dead birds, applied to weight records.
        /// </summary>
        private void InsertWeights(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialWeightResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Same input flow as dead birds, applied to water consumption records.
        /// </summary>
        private void InsertWaterCons(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialWaterConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Same input flow as dead birds, applied to feed consumption records.
        /// </summary>
        private void InsertFeedCons(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialFeedConsumptionResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Location temperature readings get the same tick shift and user stamping as the
        /// layer-commercial inputs.
        /// </summary>
        private void InsertTemperatures(DatabaseUnitOfWork writableDb, IEnumerable<LocationTemperatureResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Location humidity readings follow the same flow as temperatures.
        /// </summary>
        private void InsertHumidities(DatabaseUnitOfWork writableDb, IEnumerable<LocationHumidityResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Same input flow as dead birds, applied to egg weight records.
        /// </summary>
        private void InsertEggWeights(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialEggWeightResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Same input flow as dead birds, applied to egg count records; this is the last insert
        /// Load runs before Commit.
        /// </summary>
        private void InsertEggCounts(DatabaseUnitOfWork writableDb, IEnumerable<LayerCommercialEggCountResponseData> responseData, long tickOffset)
        {
            if (responseData != null)
            {
                var dateList = responseData.Select(x => x.ToModel()).ToList();

                foreach (var a in dateList)
                {
                    a.ActivityTick += tickOffset;
                    a.CreatedBy = System.Guid.Parse(this.mAppSettings.UserId);
                    a.ModifiedBy = System.Guid.Parse(this.mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(dateList);
                writableDb.MergedDb.Connection.InsertAll(dateList);
            }
        }

        /// <summary>
        /// Unloads the ingested data in the specified writable database.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // DeleteAll takes no condition, so it targets each table as a whole, not only the rows
            // Load inserted. Db loses the thirteen model tables written by Load; Unload calls no
            // Commit itself, leaving that to the owner of the unit of work.
            writableDb.Db.Connection.DeleteAll<LayerCommercialHouseEmpty>();
            writableDb.Db.Connection.DeleteAll<Data.Productions.LayerCommercial.Activities.MoveIns.LayerCommercialMoveIn>();
            writableDb.Db.Connection.DeleteAll<Data.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOut>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialTreatment>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialVaccination>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialDeadBird>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialWeight>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<LocationTemperature>();
            writableDb.Db.Connection.DeleteAll<LocationHumidity>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialEggWeight>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialEggCount>();

            // MergedDb gets the same thirteen tables, in the same order, because Load inserts
            // every model list into both connections.
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialHouseEmpty>();
            writableDb.MergedDb.Connection.DeleteAll<Data.Productions.LayerCommercial.Activities.MoveIns.LayerCommercialMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<Data.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialVaccination>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialWeight>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<LocationTemperature>();
            writableDb.MergedDb.Connection.DeleteAll<LocationHumidity>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialEggWeight>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialEggCount>();
            // ActivityLog is cleared only in MergedDb, the one place Load writes logs, and this
            // removes every log row there, including any not created by Load.
            writableDb.MergedDb.Connection.DeleteAll<ActivityLog>();
        }
    }
}
