/*
 * Builds the overview of a production house for display: a summary with day cards, a
 * light-schedule line and, for each card, six daily-input rows that compare recorded values with
 * curve goals. GetOverviewData branches on the production state. Empty and error states yield one
 * fixed card at day 0, while an occupied house gets its batch-day count and current day computed,
 * then cards for the day before, today and the day after. Each occupied card comes from
 * GetOverviewDayData, which gathers goals, notes, reminders, daily data and bird counts and hands
 * them to one getter per input row. Subclasses supply icons, the gender-based rule and the mapping
 * of recorded values to the two value slots.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Productions.LightInputs.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.ProductionMgmt.Web;
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MOB.Common.Data.Helper;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    /// <summary>
    /// Each record type must be a class with a parameterless constructor. Concrete controllers fill
    /// in the abstract members at the bottom: the house and dead-bird icons, whether a day range is
    /// gender-based, how dead-bird, weight and feed values fill slots 1 and 2, and the menu groups.
    /// The shared card and row building stays here.
    /// </summary>
    public abstract class BaseProductionController<TDeadBird, TWeight, TWaterConsumption, TFeedConsumption, TNote> : CoreController, IProductionController where TDeadBird : class, IDeadBird, new()
        where TWeight : class, IWeight, new()
        where TWaterConsumption : class, IWaterConsumption, new()
        where TFeedConsumption : class, IFeedConsumption, new()
        where TNote : class, INote, new()
    {
        #region DEBUG

        protected const bool DEBUG_DAILY_INPUT = false;

        #endregion DEBUG

        #region field

        /// <summary>
        /// These dependencies are set once by the constructor and are protected, so subclasses read
        /// the same instances. None of them is reassigned after construction in this class.
        /// </summary>
        protected IDatabaseService mDbService;
        protected ApplicationSettings mAppSettings;
        protected ProductionsHelper mProductionHelper;
        protected FarmTimeZoneHelper mTimezoneHelper;

        protected BaseProductionDailyInputModelManager<TDeadBird> mDeadBirdManager;
        protected BaseProductionDailyInputModelManager<TWeight> mWeightManager;
        /// <summary>
        /// Queried by tick range in GetOverviewDayData. Any note inside a batch day's start and end
        /// ticks sets HasNote and the notification icon on that day's card.
        /// </summary>
        protected BaseProductionDailyInputModelManager<TNote> mNoteManager;
        protected LocationWeightDailyAggrManager mWeightDailyAggrManager;
        /// <summary>
        /// Asked for the reminders of one batch day and location. A count above zero turns on the
        /// reminder flag and icon on the card.
        /// </summary>
        protected BatchReminderManager mReminderManager;
        protected CurveFeedManager mCurveFeedManager;
        protected CurveFeedValueManager mCurveFeedValueManager;
        protected CurveWaterValueManager mCurveWaterValueManager;
        protected CurveClimateValueManager mCurveClimateValueManager;
        /// <summary>
        /// Read in GetLightInfo to find the light entry in force for the current batch day of the
        /// move-in.
        /// </summary>
        protected LightInputManager mLightInputManager;
        /// <summary>
        /// Used in two places: to read the location's production type for the empty-house
        /// description, and to check whether the location has a BFN connection.
        /// </summary>
        protected LocationManager mLocationManager;
        #endregion field

        #region constructor

        /// <summary>
        /// The base controller receives the provider's medium-priority scheduler. Every other
        /// argument is only stored in the matching field, with no null check here.
        /// </summary>
        protected BaseProductionController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, ApplicationSettings appSettings,
            ProductionsHelper productionHelper, FarmTimeZoneHelper timezoneHelper,
            BaseProductionDailyInputModelManager<TDeadBird> deadBirdManager,
            BaseProductionDailyInputModelManager<TWeight> weightManager,
            BaseProductionDailyInputModelManager<TNote> noteManager,
            LocationWeightDailyAggrManager weightDailyAggrManager,
            BatchReminderManager reminderManager,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            CurveWaterValueManager curveWaterValueManager,
            CurveClimateValueManager curveClimateValueManager,
            LightInputManager lightInputManager,
            LocationManager locationManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mProductionHelper = productionHelper;
            mTimezoneHelper = timezoneHelper;

            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mNoteManager = noteManager;
            mWeightDailyAggrManager = weightDailyAggrManager;
            mReminderManager = reminderManager;
            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
            mCurveWaterValueManager = curveWaterValueManager;
            mCurveClimateValueManager = curveClimateValueManager;
            mLightInputManager = lightInputManager;
            mLocationManager = locationManager;
        }

        #endregion constructor

        #region interface

        /// <summary>
        /// Returns a new overview object that always carries prodData. The other contents depend on
        /// State: Empty and Error add one card at key 0, and Occupied adds up to three cards around
        /// today. Any other state value matches no case, so the result holds only ProdData, with no
        /// cards and default day values.
        /// </summary>
        public ProductionsOverviewData GetOverviewData(DatabaseUnitOfWork readableDb, ProductionData prodData, CancellationToken ct)
        {
            var result = new ProductionsOverviewData();
            result.ProdData = prodData;

            switch (prodData.State)
            {
                case ProductionState.Empty:
                    {
                        GetOverviewData_UpdateEmptyInfo(readableDb, result);
                    }
                    break;

                case ProductionState.Error:
                    {
                        GetOverviewData_UpdateErrorInfo(readableDb, result);
                    }
                    break;

                case ProductionState.Occupied:
                    {
                        GetOverviewData_UpdateDayInfo(readableDb, result, ct);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// An empty house is shown as a one-day batch whose only day is 0, so the view has exactly
        /// one card. LightInfo is cleared because there is no flock to take a light schedule from.
        /// </summary>
        protected void GetOverviewData_UpdateEmptyInfo(DatabaseUnitOfWork readableDb, ProductionsOverviewData data)
        {
            var card = GetEmptyDayCardInfo(readableDb, data.ProdData);
            data.DayCards.Add(0, card);

            data.CurrentBatchDay = 0;
            data.BatchDayCount = 1;
            data.LightInfo = null;
        }

        /// <summary>
        /// The detail text defaults to the flock move-in description and switches to the plain
        /// move-in description only for a location found with production type LayerCommercial. A
        /// missing location keeps the default. When the location is BFN-integrated, the detail is
        /// an empty string and the move-in button is hidden, whatever the production type.
        /// </summary>
        protected ProductionsOverviewDayCardModel GetEmptyDayCardInfo(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            var description = ProductionsStrings.ProductionOverview_MoveInFlockDescription;

            var location = mLocationManager.GetData(readableDb, prodData.LocationId);
            if (location != null && location.ProductionType == (int)ProductionType.LayerCommercial)
            {
                description = ProductionsStrings.ProductionOverview_MoveInDescription;
            }

            var isBFNIntegrated = IsBFNIntegrated(readableDb, prodData);

            return new ProductionsOverviewDayCardModel
            {
                IsToday = true,
                MainMessage = ProductionsStrings.ProductionOverview_EmptyHouse,
                DetailMesage = isBFNIntegrated ? string.Empty : description,
                ShowMoveInButton = !isBFNIntegrated
            };
        }

        /// <summary>
        /// Mirrors the empty-house layout (one card at day 0, count 1, no light info), but the card
        /// carries the state-error messages and never offers a move-in button.
        /// </summary>
        protected void GetOverviewData_UpdateErrorInfo(DatabaseUnitOfWork readableDb, ProductionsOverviewData data)
        {
            var card = GetErrorDayCardInfo();
            data.DayCards.Add(0, card);

            data.CurrentBatchDay = 0;
            data.BatchDayCount = 1;
            data.LightInfo = null;
        }

        /// <summary>
        /// Needs no database access. The card is marked as today so the view treats it as the
        /// current day.
        /// </summary>
        protected ProductionsOverviewDayCardModel GetErrorDayCardInfo()
        {
            return new ProductionsOverviewDayCardModel
            {
                IsToday = true,
                MainMessage = ProductionsStrings.ProductionOverview_StateError,
                DetailMesage = ProductionsStrings.ProductionOverview_StateErrorDescription,
                ShowMoveInButton = false
            };
        }

        /// <summary>
        /// The order matters. BatchDayCount and CurrentBatchDay must be set before GetLightInfo,
        /// which filters light entries by CurrentBatchDay, and before the window bounds below,
        /// which are clamped with both values.
        /// </summary>
        protected void GetOverviewData_UpdateDayInfo(DatabaseUnitOfWork readableDb, ProductionsOverviewData data, CancellationToken ct)
        {
            // Counts days from the first shown day through MaxBatchDay inclusive, shifted by
            // RootBatchDay minus MoveInAge. Example: MaxBatchDay 40, RootBatchDay 5, MoveInAge 1
            // gives 40 - (5 - 1) + 1 = 37 days, indexed 0 to 36.
            data.BatchDayCount = data.ProdData.MaxBatchDay - (data.ProdData.RootBatchDay - data.ProdData.MoveInAge) + 1;
            // The current day comes from the UTC clock at call time, so two calls around a day
            // boundary can return different windows.
            data.CurrentBatchDay = mProductionHelper.GetBatchDayFromTick(data.ProdData, DateTime.UtcNow.Ticks);
            // Returns null when no light entry applies or the current time falls outside its
            // on-period. The view then has no light line.
            data.LightInfo = GetLightInfo(readableDb, data);

            // Load j-1, j0 and j1
            var maxJ1Day = Math.Min(data.CurrentBatchDay + 1, data.BatchDayCount - 1);
            // The lower bound is clamped so the window never starts below day 0 and never starts
            // past the last day. Example: CurrentBatchDay 0 with 36 days loads days 0 and 1.
            // CurrentBatchDay 50 with 36 days loads only day 35, and the upper bound is clamped to
            // 35.
            var minJ1Day = Math.Max(Math.Min(data.CurrentBatchDay - 1, data.BatchDayCount - 1), 0);
            // At most three days are loaded. If the clamped lower bound is above the upper bound,
            // the loop body never runs and no occupied card is added.
            for (var batchDay = minJ1Day; batchDay <= maxJ1Day; batchDay++)
            {
                // Each card is built the same way as when a single day is requested on its own,
                // through the overridable GetOverviewDayData, so subclass overrides apply here
                // too.
                data.DayCards[batchDay] = GetOverviewDayData(readableDb, data.ProdData, batchDay, ct);
            }
        }

        /// <summary>
        /// Compares the current time of day in the farm's time zone, in seconds since midnight,
        /// with the StartTime and EndTime of the applicable light entry. Both ends are inclusive. A
        /// window whose start is later than its end can never match this test.
        /// </summary>
        private string GetLightInfo(DatabaseUnitOfWork readableDb, ProductionsOverviewData data)
        {
            string strInfo = null;

            var now = DateTimeHelper.DateTimeNow(mTimezoneHelper.FarmTimeZoneInfo);
            var timeOfDay = now.TimeOfDay;

            // Picks the latest light entry for this move-in that starts on or before the current
            // batch day. Example: entries on days 0, 7 and 14 with current day 10 select the day-7
            // entry.
            var lightInput = mLightInputManager.GetAllQuery(readableDb).Where(x => x.MoveInId == data.ProdData.MoveInId && x.Batchday <= data.CurrentBatchDay)
                .OrderByDescending(x => x.Batchday).FirstOrDefault();

            if (lightInput != null && lightInput.StartTime <= timeOfDay.TotalSeconds && lightInput.EndTime >= timeOfDay.TotalSeconds)
            {
                // The intensity property wraps the selected light entry so its intensity can be
                // formatted by GetDisplay for the info string.
                var prop = new IntensityProperty(new LightObjectInfo().Intensity);
                prop.Obj = lightInput;

                // StartTime and EndTime are turned into TimeSpans and formatted with the short
                // time pattern "t", then placed with the intensity into the localized light-info
                // template.
                strInfo = string.Format(ProductionsStrings.ProductionOverview_LightInfo, DateTimeHelper.GetTimeString(TimeSpan.FromSeconds(lightInput.StartTime), null, "t"),
                    DateTimeHelper.GetTimeString(TimeSpan.FromSeconds(lightInput.EndTime), null, "t"), prop.GetDisplay());
            }

            return strInfo;
        }

        /// <summary>
        /// Empty and Error states return the same fixed cards as GetOverviewData, so a single-day
        /// request stays consistent with the summary. Every other state builds a full card, and the
        /// method is virtual so subclasses can change this.
        /// </summary>
        public virtual ProductionsOverviewDayCardModel GetOverviewDayData(DatabaseUnitOfWork readableDb, ProductionData prodData, int batchDay, CancellationToken ct)
        {
            switch (prodData.State)
            {
                case ProductionState.Empty:
                    {
                        return GetEmptyDayCardInfo(readableDb, prodData);
                    }
                case ProductionState.Error:
                    {
                        return GetErrorDayCardInfo();
                    }
                default:
                    {
                        var feedDailyGoal = GetFeedDailyGoal(readableDb, prodData, batchDay);
                        var waterDailyGoal = GetWaterDailyGoal(readableDb, prodData, batchDay);
                        var climateDailyGoal = GetClimateDailyGoal(readableDb, prodData, batchDay);

                        // Today is recomputed from the UTC clock here rather than taken from the
                        // summary. This lets the method be called on its own for any day.
                        var today = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);
                        // The start and end ticks of the requested batch day bound the note lookup
                        // and the gender decision. The end tick alone fixes the moment at which
                        // birds are counted.
                        long fromTicks = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                        long toTicks = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);

                        bool hasNote = mNoteManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTicks, toTicks).Count > 0;
                        bool hasJ19J20Reminder = mReminderManager.GetBatchRemindersByDayAndLocation(readableDb, batchDay, prodData.LocationId).Count() > 0;

                        // Asks for every daily data kind except the per-farm water and feed
                        // consumption flags, which are cleared from All with a bitwise AND of the
                        // complement.
                        var dailyDataType = ProductionDailyDataType.All & ~(ProductionDailyDataType.WaterConsumptionPerFarm | ProductionDailyDataType.FeedConsumptionPerFarm);
                        // The start and end day are both batchDay, so at most one day per location
                        // is returned.
                        var dailyDatas = mProductionHelper.GetDailyDatas(readableDb, dailyDataType, prodData, batchDay, batchDay, ct);

                        var birdsData = mProductionHelper.GetBirdsCount(readableDb, prodData, toTicks);
                        var isGenderBased = IsGenderBased(readableDb, prodData, fromTicks, toTicks);

                        var result = new ProductionsOverviewDayCardModel();
                        result.IsToday = batchDay == today;
                        result.ProductionIcon = HouseIcon;
                        result.BatchDay = batchDay;
                        result.CurrentDateTick = fromTicks;
                        result.HasNote = hasNote;
                        result.HasReminder = hasJ19J20Reminder;
                        // The reminder area counts as accessible when the user holds either the
                        // read or the write batch-reminder permission.
                        result.HasReminderAccess = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_BATCH_REMINDER) || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BATCH_REMINDER);
                        // Today and past days can be edited, future days cannot. Example: with
                        // today at day 12, a card for day 13 is read-only.
                        result.Editable = batchDay <= today;

                        DailyData dailyData = null;
                        // The result is keyed by location and then batch day. When either key is
                        // missing, an empty DailyData is used so that the row getters below still
                        // run and show no recorded value.
                        if (dailyDatas.Datas.ContainsKey(prodData.LocationId) && dailyDatas.Datas[prodData.LocationId].ContainsKey(batchDay))
                        {
                            dailyData = dailyDatas.Datas[prodData.LocationId][batchDay];
                        }
                        else
                        {
                            dailyData = new DailyData();
                        }

                        // Cancellation is checked only after all database reads have finished and
                        // again midway through building the rows. A cancelled token throws
                        // OperationCanceledException rather than returning a partial card.
                        ct.ThrowIfCancellationRequested();

                        result.DailyInputs = new List<ProductionsOverviewDailyInputModel>();

                        // The six rows are added in a fixed order: dead birds, weight, water,
                        // feed, temperature, humidity.
                        var deadbirdInput = GetDeadbirdDailyInput(dailyData, prodData, result.Editable, isGenderBased);
                        result.DailyInputs.Add(deadbirdInput);

                        var weightInput = GetWeightDailyIinput(dailyData, prodData, result.Editable, feedDailyGoal, isGenderBased);
                        result.DailyInputs.Add(weightInput);

                        var waterConsumptionInput = GetWaterConsumptionDailyInput(dailyData, prodData, result.Editable, waterDailyGoal, feedDailyGoal, birdsData);
                        result.DailyInputs.Add(waterConsumptionInput);

                        ct.ThrowIfCancellationRequested();

                        // False is passed for isGenderBased, so the feed row on this card always
                        // uses the single-gender layout, keyed by RootGender, even when the other
                        // rows are gender-based.
                        var feedConsumptionInput = GetFeedConsumptionDailyInput(dailyData, prodData, result.Editable, feedDailyGoal, birdsData, false);
                        result.DailyInputs.Add(feedConsumptionInput);

                        var temperatureInput = GetTemperatureDailyInput(dailyData, prodData, result.Editable, climateDailyGoal);
                        result.DailyInputs.Add(temperatureInput);

                        var humiditiesInput = GetHumidityDailyInput(dailyData, prodData, result.Editable, climateDailyGoal);
                        result.DailyInputs.Add(humiditiesInput);

                        var birdCountNumeralFormat = new ObjMetadata();

                        // Gender-based days show male and female counts in slots 1 and 2.
                        // Otherwise one total count is shown with the as-hatched icon, and slot 2
                        // is left unset.
                        if (isGenderBased)
                        {
                            result.BirdIcon1 = "Male";
                            result.BirdIcon2 = "Female";

                            result.NumberOfBirds1 = this.GetDisplayValue(birdCountNumeralFormat.Unit, birdsData.Male, birdCountNumeralFormat.Precision, false);
                            result.NumberOfBirds2 = this.GetDisplayValue(birdCountNumeralFormat.Unit, birdsData.Female, birdCountNumeralFormat.Precision, false);
                        }
                        else
                        {
                            result.BirdIcon1 = "AsHatched";
                            result.NumberOfBirds1 = this.GetDisplayValue(birdCountNumeralFormat.Unit, birdsData.Total, birdCountNumeralFormat.Precision, false);
                        }

                        // The note and reminder icons switch to their notification variants when
                        // the matching flag is set.
                        result.NoteIcon = result.HasNote ? "NotesNotification" : "Notes";
                        result.ReminderIcon = result.HasReminder ? "ReminderNotification" : "Reminder";

                        return result;
                    }
            }
        }

        #endregion interface

        #region DailyInputGetter

        /// <summary>
        /// The recorded values come from the subclass through GetDeadBirdActualValues. This method
        /// only lays them out. With gender-based data, slot 1 is male and slot 2 is female.
        /// Otherwise slot 1 holds the single value and slot 2 is null and hidden. There is no
        /// expected value for dead birds.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetDeadbirdDailyInput(DailyData dailyData, ProductionData prodData, bool editable, bool isGenderBased)
        {
            var result = new ProductionsOverviewDailyInputModel
            {
                MetadataId = "deadbirds",
                Icon = DeadBirdIcon,
                InputTitle = ProductionsStrings.ProductionCard_DeadBirds,
                InputType = Core.DailyInputs.DailyInputType.DeadBird,
                Editable = editable,
                IsGenderBased = isGenderBased
            };

            // A default ObjMetadata is used for unit and precision. Unlike weight and feed, no
            // unit-system switch applies to dead-bird counts.
            var deadbirdFormat = new ObjMetadata();

            GetDeadBirdActualValues(dailyData, isGenderBased, out decimal? deadbirdValue1, out decimal? deadbirdValue2);

            // Input type setting
            result.HasUserInput1 = isGenderBased ? dailyData?.DeadBirds?.Male.HasValue == true : dailyData?.DeadBirds?.Total.HasValue == true;
            result.HasUserInput2 = isGenderBased && dailyData?.DeadBirds?.Female.HasValue == true;

            // Actual value
            result.ActualValue1 = this.GetDisplayValue(deadbirdFormat.Unit, deadbirdValue1, deadbirdFormat.Precision, false);
            result.ActualValue2 = isGenderBased ? this.GetDisplayValue(deadbirdFormat.Unit, deadbirdValue2, deadbirdFormat.Precision, false) : null;

            // Actual first value
            result.ShowActualValue1 = true;
            result.ShowActualValue2 = isGenderBased;

            // Actual icon
            result.ActualValueIcon1 = isGenderBased ? "Male" : null;
            result.ActualValueIcon2 = isGenderBased ? "Female" : null;
            result.ShowActualIcon1 = !string.IsNullOrEmpty(result.ActualValueIcon1);
            result.ShowActualIcon2 = !string.IsNullOrEmpty(result.ActualValueIcon2);

            return result;
        }

        /// <summary>
        /// Shows recorded and expected weight per bird. Expected values are the curve's weight per
        /// animal scaled by the production's reference factor, looked up by gender. A gender with
        /// no curve value for the day shows "-".
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetWeightDailyIinput(DailyData dailyData, ProductionData prodData, bool editable, Dictionary<Gender, CurveFeedValue> dailyGoals, bool isGenderBased)
        {
            var result = new ProductionsOverviewDailyInputModel
            {
                MetadataId = "weight",
                Icon = "BirdWeight",
                InputTitle = ProductionsStrings.ProductionCard_Weight,
                InputType = DailyInputs.DailyInputType.Weight,
                Editable = editable,
                IsGenderBased = isGenderBased
            };

            var weightFormat = new ObjMetadata();

            // US and Imperial both display pounds with three decimals. Any other unit system
            // displays whole grams.
            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                case Shared.Core.Units.UnitSystem.Imperial:
                    {
                        weightFormat.Unit = new Shared.Core.Units.Pound();
                        weightFormat.Precision = 3;
                    }
                    break;
                default:
                    {
                        weightFormat.Unit = new Shared.Core.Units.Gram();
                        weightFormat.Precision = 0;
                    }
                    break;
            }

            GetWeightActualValues(dailyData, isGenderBased, out decimal? weightValue1, out decimal? weightValue2);

            // Input type setting
            result.HasUserInput1 = isGenderBased ? dailyData?.Weights?.Male.HasValue == true : dailyData?.Weights?.Total.HasValue == true;
            result.HasUserInput2 = isGenderBased && dailyData?.Weights?.Female.HasValue == true;

            // Actual value
            result.ActualValue1 = this.GetDisplayValue(weightFormat.Unit, weightValue1, weightFormat.Precision, false);
            result.ActualValue2 = isGenderBased ? this.GetDisplayValue(weightFormat.Unit, weightValue2, weightFormat.Precision, false) : null;

            // Actual first value
            result.ShowActualValue1 = true;
            result.ShowActualValue2 = isGenderBased;

            // Actual icon
            result.ActualValueIcon1 = isGenderBased ? "Male" : null;
            result.ActualValueIcon2 = isGenderBased ? "Female" : null;
            result.ShowActualIcon1 = !string.IsNullOrEmpty(result.ActualValueIcon1);
            result.ShowActualIcon2 = !string.IsNullOrEmpty(result.ActualValueIcon2);

            // Expected value
            decimal? expectedValue1 = null;
            decimal? expectedValue2 = null;

            if (isGenderBased)
            {
                if (dailyGoals.ContainsKey(Gender.Male))
                {
                    // MWE-836: Add reference factor on Weight & Water Consumption
                    // Weight point = default weight point * (1 + reference factor)
                    expectedValue1 = dailyGoals[Gender.Male].WeightPerAnimal * (1M + prodData.ReferenceFactor);
                    result.ExpectedValue1 = this.GetDisplayValue(weightFormat.Unit, expectedValue1, weightFormat.Precision, false);
                }
                else
                {
                    result.ExpectedValue1 = "-";
                }

                if (dailyGoals.ContainsKey(Gender.Female))
                {
                    // MWE-836: Add reference factor on Weight & Water Consumption
                    // Weight point = default weight point * (1 + reference factor)
                    expectedValue2 = dailyGoals[Gender.Female].WeightPerAnimal * (1M + prodData.ReferenceFactor);
                    result.ExpectedValue2 = this.GetDisplayValue(weightFormat.Unit, expectedValue2, weightFormat.Precision, false);
                }
                else
                {
                    result.ExpectedValue2 = "-";
                }
            }
            else
            {
                // Single-gender days look up the goal under the production's RootGender only. A
                // curve stored under another gender key is ignored here.
                if (dailyGoals.ContainsKey(prodData.RootGender))
                {
                    // MWE-836: Add reference factor on Weight & Water Consumption
                    // Weight point = default weight point * (1 + reference factor)
                    expectedValue1 = dailyGoals[prodData.RootGender].WeightPerAnimal * (1M + prodData.ReferenceFactor);
                    result.ExpectedValue1 = this.GetDisplayValue(weightFormat.Unit, expectedValue1, weightFormat.Precision, false);
                }
                else
                {
                    result.ExpectedValue1 = "-";
                }
            }

            // Expected first value
            result.ShowExpectedValue1 = !string.IsNullOrEmpty(result.ExpectedValue1);
            result.ShowExpectedValue2 = !string.IsNullOrEmpty(result.ExpectedValue2);

            // Expected icon
            result.ExpectedValueIcon1 = isGenderBased ? "Male" : null;
            result.ExpectedValueIcon2 = isGenderBased ? "Female" : null;
            result.ShowExpectedIcon1 = !string.IsNullOrEmpty(result.ExpectedValueIcon1);
            result.ShowExpectedIcon2 = !string.IsNullOrEmpty(result.ExpectedValueIcon2);

            return result;
        }

        /// <summary>
        /// Expected water per bird is derived from the day's water factors multiplied by the
        /// RootGender feed goal, divided by 1000, then scaled by the reference factor. Recorded
        /// water is always a single total per bird, so the row never splits by gender.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetWaterConsumptionDailyInput(DailyData dailyData, ProductionData prodData, bool editable, CurveWaterValue dailyGoal, Dictionary<Gender, CurveFeedValue> feedDailyGoals, ProductionBirdCountData birdCountData)
        {
            var result = new ProductionsOverviewDailyInputModel
            {
                MetadataId = "waterconsumption",
                Icon = "Water",
                InputTitle = ProductionsStrings.ProductionCard_WaterConsumption,
                InputType = Core.DailyInputs.DailyInputType.WaterConsumption,
                Editable = editable
            };

            var waterFormat = new ObjMetadata();

            // US uses US liquid gallons and Imperial uses imperial gallons, both with three
            // decimals. Any other system uses whole millilitres.
            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                    {
                        waterFormat.Unit = new Shared.Core.Units.UsLiquidGallon();
                        waterFormat.Precision = 3;
                    }
                    break;

                case Shared.Core.Units.UnitSystem.Imperial:
                    {
                        waterFormat.Unit = new Shared.Core.Units.ImperialGallon();
                        waterFormat.Precision = 3;
                    }
                    break;

                default:
                    {
                        waterFormat.Unit = new Shared.Core.Units.Millilitre();
                        waterFormat.Precision = 0;
                    }
                    break;
            }

            decimal? waterValue = dailyData?.WaterConsumptionPerBird?.Total;

            // Input type setting
            result.HasUserInput1 = dailyData?.WaterConsumptionPerBird?.Total.HasValue == true;

            // Actual value
            result.ActualValue1 = this.GetDisplayValue(waterFormat.Unit, waterValue, waterFormat.Precision, false);
            result.ShowActualValue1 = true;

            // Expected value

            feedDailyGoals.TryGetValue(prodData.RootGender, out CurveFeedValue dailyFeedGoal);

            if (dailyGoal != null && dailyFeedGoal != null)
            {
                // Two rows labelled min and max are shown when either the water factors or the
                // feed amounts differ. One unlabelled value is shown only when both pairs are
                // equal.
                if (dailyGoal.MinFactor != dailyGoal.MaxFactor || dailyFeedGoal.FeedPerAnimalMin != dailyFeedGoal.FeedPerAnimalMax)
                {
                    // MWE-836: Add reference factor on Weight & Water Consumption
                    // Water consumption min point = water min factor * feed min point * (1 + reference factor)
                    decimal waterMin = dailyGoal.MinFactor * dailyFeedGoal.FeedPerAnimalMin / 1000M;
                    string displayMinValue = this.GetDisplayValue(waterFormat.Unit, waterMin * (1M + prodData.ReferenceFactor), waterFormat.Precision, false);
                    result.ExpectedValue1 = string.Format(ProductionsStrings.ProductionOverview_Row_Min, displayMinValue);
                    result.ShowExpectedValue1 = true;

                    // MWE-836: Add reference factor on Weight & Water Consumption
                    // Water consumption max point = water max factor * feed max point * (1 + reference factor)
                    decimal waterMax = dailyGoal.MaxFactor * dailyFeedGoal.FeedPerAnimalMax / 1000M;
                    string displayMaxValue = this.GetDisplayValue(waterFormat.Unit, waterMax * (1M + prodData.ReferenceFactor), waterFormat.Precision, false);
                    result.ExpectedValue2 = string.Format(ProductionsStrings.ProductionOverview_Row_Max, displayMaxValue);
                    result.ShowExpectedValue2 = true;
                }
                else
                {
                    // MWE-836: Add reference factor on Weight & Water Consumption
                    // Water consumption single point = water factor * feed single point * (1 + reference factor)
                    decimal waterVal = dailyGoal.MinFactor * dailyFeedGoal.FeedPerAnimalMin / 1000M;
                    string displayValue = this.GetDisplayValue(waterFormat.Unit, waterVal * (1M + prodData.ReferenceFactor), waterFormat.Precision, false);
                    result.ExpectedValue1 = displayValue;
                    result.ShowExpectedValue1 = true;
                }
            }
            else
            {
                // The dash is shown when the water goal or the RootGender feed goal for the day is
                // missing.
                result.ExpectedValue1 = "-";
                result.ShowExpectedValue1 = true;
            }

            return result;
        }

        /// <summary>
        /// Shows recorded and expected feed per bird. The subclass maps the recorded values into
        /// the two slots and may use birdCountData to do so. Expected values are the curve's min
        /// and max feed per animal, scaled by the reference factor.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetFeedConsumptionDailyInput(DailyData dailyData, ProductionData prodData, bool editable, Dictionary<Gender, CurveFeedValue> dailyGoals, ProductionBirdCountData birdCountData, bool isGenderBased)
        {
            var result = new ProductionsOverviewDailyInputModel
            {
                MetadataId = "feedconsumption",
                Icon = "Feed",
                InputTitle = ProductionsStrings.ProductionCard_FeedConsumption,
                InputType = Core.DailyInputs.DailyInputType.FeedConsumption,
                Editable = editable,
                IsGenderBased = isGenderBased
            };

            var feedFormat = new ObjMetadata();

            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                case Shared.Core.Units.UnitSystem.Imperial:
                    {
                        feedFormat.Unit = new Shared.Core.Units.Pound();
                        feedFormat.Precision = 3;
                    }
                    break;
                default:
                    {
                        feedFormat.Unit = new Shared.Core.Units.Gram();
                        feedFormat.Precision = 0;
                    }
                    break;
            }

            // The bird counts are passed through to the subclass, which decides how they enter the
            // recorded feed values.
            GetFeedConsumptionActualValues(dailyData, birdCountData, isGenderBased, out decimal? feedValue1, out decimal? feedValue2);

            // Input type setting
            result.HasUserInput1 = isGenderBased ? dailyData?.FeedConsumptionPerBird?.Male.HasValue == true : dailyData?.FeedConsumptionPerBird?.Total.HasValue == true;
            result.HasUserInput2 = isGenderBased && dailyData?.FeedConsumptionPerBird?.Female.HasValue == true;

            // Actual value
            result.ActualValue1 = this.GetDisplayValue(feedFormat.Unit, feedValue1, feedFormat.Precision, false);
            result.ActualValue2 = isGenderBased ? this.GetDisplayValue(feedFormat.Unit, feedValue2, feedFormat.Precision, false) : null;

            // Actual first value
            result.ShowActualValue1 = true;
            result.ShowActualValue2 = isGenderBased;

            // Actual icon
            result.ActualValueIcon1 = isGenderBased ? "Male" : null;
            result.ActualValueIcon2 = isGenderBased ? "Female" : null;
            result.ShowActualIcon1 = !string.IsNullOrEmpty(result.ActualValueIcon1);
            result.ShowActualIcon2 = !string.IsNullOrEmpty(result.ActualValueIcon2);

            // Expected value
            if (isGenderBased)
            {
                if (dailyGoals.ContainsKey(Gender.Male))
                {
                    // MWE-836: Add reference factor on Feed consumption
                    decimal expectedFeed1 = dailyGoals[Gender.Male].FeedPerAnimalMin * (1 + prodData.ReferenceFactor);
                    decimal expectedFeed2 = dailyGoals[Gender.Male].FeedPerAnimalMax * (1 + prodData.ReferenceFactor);

                    result.ExpectedValue1 = this.GetDisplayValueRange(feedFormat.Unit, expectedFeed1, expectedFeed2, feedFormat.Precision, false);
                }
                else
                {
                    result.ExpectedValue1 = "-";
                }

                if (dailyGoals.ContainsKey(Gender.Female))
                {
                    // MWE-836: Add reference factor on Feed consumption
                    decimal expectedFeed1 = dailyGoals[Gender.Female].FeedPerAnimalMin * (1 + prodData.ReferenceFactor);
                    decimal expectedFeed2 = dailyGoals[Gender.Female].FeedPerAnimalMax * (1 + prodData.ReferenceFactor);

                    result.ExpectedValue2 = this.GetDisplayValueRange(feedFormat.Unit, expectedFeed1, expectedFeed2, feedFormat.Precision, false);
                }
                else
                {
                    result.ExpectedValue2 = "-";
                }
            }
            else
            {
                // On single-gender days the min and max become two labelled rows instead of one
                // range. With no goal for RootGender, slot 2 stays null and is hidden.
                if (dailyGoals.ContainsKey(prodData.RootGender))
                {
                    // MWE-836: Add reference factor on Feed consumption
                    decimal expectedFeed1 = dailyGoals[prodData.RootGender].FeedPerAnimalMin * (1 + prodData.ReferenceFactor);
                    decimal expectedFeed2 = dailyGoals[prodData.RootGender].FeedPerAnimalMax * (1 + prodData.ReferenceFactor);

                    result.ExpectedValue1 = string.Format(ProductionsStrings.ProductionOverview_Row_Min, this.GetDisplayValue(feedFormat.Unit, expectedFeed1, feedFormat.Precision, false));
                    result.ExpectedValue2 = string.Format(ProductionsStrings.ProductionOverview_Row_Max, this.GetDisplayValue(feedFormat.Unit, expectedFeed2, feedFormat.Precision, false));
                }
                else
                {
                    result.ExpectedValue1 = "-";
                }
            }

            // Expected first value
            result.ShowExpectedValue1 = !string.IsNullOrEmpty(result.ExpectedValue1);
            result.ShowExpectedValue2 = !string.IsNullOrEmpty(result.ExpectedValue2);

            // Expected icon
            result.ExpectedValueIcon1 = isGenderBased ? "Male" : null;
            result.ExpectedValueIcon2 = isGenderBased ? "Female" : null;
            result.ShowExpectedIcon1 = !string.IsNullOrEmpty(result.ExpectedValueIcon1);
            result.ShowExpectedIcon2 = !string.IsNullOrEmpty(result.ExpectedValueIcon2);

            return result;
        }

        /// <summary>
        /// Temperature uses one decimal in Fahrenheit for US and Imperial, and in Celsius
        /// otherwise. The expected value comes straight from the climate curve, with no reference
        /// factor applied.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetTemperatureDailyInput(DailyData dailyData, ProductionData prodData, bool editable, CurveClimateValue dailyGoal)
        {
            var result = new ProductionsOverviewDailyInputModel
            {
                MetadataId = "temperature",
                Icon = "Temperature",
                InputTitle = ProductionsStrings.ProductionCard_Temperature,
                InputType = Core.DailyInputs.DailyInputType.Temperature,
                Editable = editable
            };

            var temperatureFormat = new ObjMetadata
            {
                Precision = 1
            };

            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                case Shared.Core.Units.UnitSystem.Imperial:
                    {
                        temperatureFormat.Unit = new Shared.Core.Units.Fahrenheit();
                    }
                    break;
                default:
                    {
                        temperatureFormat.Unit = new Shared.Core.Units.Celsius();
                    }
                    break;
            }

            decimal? tempValue = dailyData?.Temperatures;

            // Input type setting
            result.HasUserInput1 = tempValue.HasValue;

            // Actual value
            result.ActualValue1 = this.GetDisplayValue(temperatureFormat.Unit, tempValue, temperatureFormat.Precision, false);
            result.ShowActualValue1 = true;

            // Expected value
            if (dailyGoal != null)
            {
                // Differing min and max give two labelled rows. Equal bounds give one unlabelled
                // value taken from the min.
                if (dailyGoal.TemperatureMin != dailyGoal.TemperatureMax)
                {
                    string minTemp = this.GetDisplayValue(temperatureFormat.Unit, dailyGoal.TemperatureMin, temperatureFormat.Precision, false);
                    result.ExpectedValue1 = string.Format(ProductionsStrings.ProductionOverview_Row_Min, minTemp);
                    result.ShowExpectedValue1 = true;

                    string maxTemp = this.GetDisplayValue(temperatureFormat.Unit, dailyGoal.TemperatureMax, temperatureFormat.Precision, false);
                    result.ExpectedValue2 = string.Format(ProductionsStrings.ProductionOverview_Row_Max, maxTemp);
                    result.ShowExpectedValue2 = true;
                }
                else
                {
                    string singleValue = this.GetDisplayValue(temperatureFormat.Unit, dailyGoal.TemperatureMin, temperatureFormat.Precision, false);
                    result.ExpectedValue1 = singleValue;
                    result.ShowExpectedValue1 = true;
                }
            }
            else
            {
                // Without a climate goal for the day, the expected slot shows "-" and stays
                // visible.
                result.ExpectedValue1 = "-";
                result.ShowExpectedValue1 = true;
            }

            return result;
        }

        /// <summary>
        /// Humidity is always shown as a percentage with one decimal, whatever the unit system.
        /// Expected values follow the same min/max or single-value rule as temperature, from the
        /// same climate goal.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetHumidityDailyInput(DailyData dailyData, ProductionData prodData, bool editable, CurveClimateValue dailyGoal)
        {
            var result = new ProductionsOverviewDailyInputModel
            {
                MetadataId = "humidity",
                Icon = "Humidity",
                InputTitle = ProductionsStrings.ProductionCard_Humidity,
                InputType = Core.DailyInputs.DailyInputType.Humidity,
                Editable = editable
            };

            var humidityFormat = new ObjMetadata
            {
                Unit = new Shared.Core.Units.Percent(),
                Precision = 1
            };

            // A missing DailyData or a null humidity leaves HasUserInput1 false.
            decimal? humidityValue = dailyData?.Humidities;

            // Input type setting
            result.HasUserInput1 = humidityValue.HasValue;

            // actual value
            result.ActualValue1 = this.GetDisplayValue(humidityFormat.Unit, humidityValue, humidityFormat.Precision, false);
            result.ShowActualValue1 = true;

            // expected value
            if (dailyGoal != null)
            {
                if (dailyGoal.HumidityMin != dailyGoal.HumidityMax)
                {
                    string minHumidity = this.GetDisplayValue(humidityFormat.Unit, dailyGoal.HumidityMin, humidityFormat.Precision, false);
                    result.ExpectedValue1 = string.Format(ProductionsStrings.ProductionOverview_Row_Min, minHumidity);
                    result.ShowExpectedValue1 = true;

                    string maxHumidity = this.GetDisplayValue(humidityFormat.Unit, dailyGoal.HumidityMax, humidityFormat.Precision, false);
                    result.ExpectedValue2 = string.Format(ProductionsStrings.ProductionOverview_Row_Max, maxHumidity);
                    result.ShowExpectedValue2 = true;
                }
                else
                {
                    string singleValue = this.GetDisplayValue(humidityFormat.Unit, dailyGoal.HumidityMin, humidityFormat.Precision, false);
                    result.ExpectedValue1 = singleValue;
                    result.ShowExpectedValue1 = true;
                }
            }
            else
            {
                result.ExpectedValue1 = "-";
                result.ShowExpectedValue1 = true;
            }
            return result;
        }

        /// <summary>
        /// Builds a map from gender to the curve feed value for exactly one batch day, checking the
        /// as-hatched, female and male curves of the production's curve profile. A key is present
        /// only when both the curve and a value for that day exist. An empty map makes every
        /// expected feed and weight show "-".
        /// </summary>
        protected Dictionary<Gender, CurveFeedValue> GetFeedDailyGoal(DatabaseUnitOfWork readableDb, ProductionData productionData, int batchDay)
        {
            var goalResult = new Dictionary<Gender, CurveFeedValue>();

            // All feed curves of the profile are loaded once, then filtered in memory by gender.
            // If several curves share a gender, the first one in query order wins.
            var feeds = mCurveFeedManager.GetAllQuery(readableDb).Where(x => x.CurveProfileId == productionData.CurveProfileId).ToList();

            // Mixed
            var feed = feeds.FirstOrDefault(i => i.Gender == (int)Gender.AsHatched);
            if (feed != null)
            {
                // A day range from batchDay to batchDay asks for a single day's value, and the
                // first match is kept.
                var goal = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, feed.Id, batchDay, batchDay).FirstOrDefault();
                if (goal != null)
                    goalResult.Add(Gender.AsHatched, goal);
            }

            // Female
            var femaleFeed = feeds.FirstOrDefault(i => i.Gender == (int)Gender.Female);
            if (femaleFeed != null)
            {
                var goal = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, femaleFeed.Id, batchDay, batchDay).FirstOrDefault();
                if (goal != null)
                    goalResult.Add(Gender.Female, goal);
            }

            // Male
            var maleFeed = feeds.FirstOrDefault(i => i.Gender == (int)Gender.Male);
            if (maleFeed != null)
            {
                var goal = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, maleFeed.Id, batchDay, batchDay).FirstOrDefault();
                if (goal != null)
                    goalResult.Add(Gender.Male, goal);
            }

            return goalResult;
        }

        /// <summary>
        /// Returns the first water curve value of the profile for exactly this batch day, or null
        /// when there is none. Null makes the water row show "-".
        /// </summary>
        protected CurveWaterValue GetWaterDailyGoal(DatabaseUnitOfWork readableDb, ProductionData productionData, int batchDay)
        {
            return mCurveWaterValueManager.GetDataByProfileAndDayRange(readableDb, productionData.CurveProfileId, batchDay, batchDay).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first climate curve value of the profile for this batch day, or null. The
        /// same value feeds both the temperature row and the humidity row.
        /// </summary>
        protected CurveClimateValue GetClimateDailyGoal(DatabaseUnitOfWork readableDb, ProductionData productionData, int batchDay)
        {
            return mCurveClimateValueManager.GetDataByProfileAndDayRange(readableDb, productionData.CurveProfileId, batchDay, batchDay).FirstOrDefault();
        }

        #endregion DailyInputGetter

        #region Virtual methods for daily input

        public abstract List<ProductionMenuGroupData> GetMenuGroupDatas(ProductionData prodData);

        #endregion Virtual methods for daily input

        #region gender-based/v1 abstract methods

        protected abstract string HouseIcon { get; }

        protected abstract string BirdIcon { get; }
        protected abstract string DeadBirdIcon { get; }

        public abstract ProductionType ProductionType { get; }

        /// <summary>
        /// Decides for the day's tick range whether the card and its rows use the male/female
        /// layout or the single-total layout. It is called once per card.
        /// </summary>
        protected abstract bool IsGenderBased(DatabaseUnitOfWork readableDb, ProductionData prodData, long fromTicks, long toTicks);

        /// <summary>
        /// These fill slot 1 and slot 2 of a row. When isGenderBased is false, the callers in this
        /// class use only actualValue1 and hide slot 2.
        /// </summary>
        protected abstract void GetDeadBirdActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2);
        protected abstract void GetWeightActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2);
        protected abstract void GetFeedConsumptionActualValues(DailyData dailyData, ProductionBirdCountData birdCountData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2);

        #endregion gender-based/v1 abstract methods

        #region check bfn method

        /// <summary>
        /// A null prodData returns false without querying the location manager. A true result hides
        /// the move-in button and the detail text on the empty-house card.
        /// </summary>
        protected bool IsBFNIntegrated(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            return prodData != null && mLocationManager.IsLocationHasBFNConnect(readableDb, prodData.LocationId);
        }

        #endregion check bfn method
    }
}
