/*
 * Builds the commercial layer production overview. It has two parts: right-menu groups filtered by
 * the user's permissions, and one day card for a chosen batch day that shows actual inputs next to
 * expected goals. GetOverviewDayData returns early for empty and error productions. Otherwise it
 * loads egg and liveability curve rows for the day and the day before, along with feed, water and
 * climate goals, then raw daily data and bird counts. It then calls the input builders in a fixed
 * order. Expected egg count, egg weight and dead birds come from the gap between two consecutive
 * cumulative curve rows. Gender splitting is switched off, so each input fills only its first
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using MOB.Common.TaskAction;
using SimpleInjector;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production;
using MILEZO.Shared.Plugins.ProductionMgmt;

using MOB.Common.DB;
using MILEZO.Shared.Plugins.TurkeyMgmt;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using MILEZO.MOB.Data.Permissions;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview.Broiler
{
    /// <summary>
    /// Binds the generic production controller to the commercial layer raw input types for dead
    /// birds, weights, water, feed and notes, and adds egg and liveability goals to the day card.
    /// </summary>
    public class LayerCommercialProductionController : BaseProductionController<LayerCommercialDeadBird, 
        LayerCommercialWeight, LayerCommercialWaterConsumption, LayerCommercialFeedConsumption, LayerCommercialNote>
    {
        /// <summary>
        /// Reads egg curve rows for the production's curve profile, and is used only through
        /// GetEggDailyGoal.
        /// </summary>
        protected CurveEggValueManager mCurveEggValueManager;
        /// <summary>
        /// Reads liveability curve rows for the production's curve profile, and is used only
        /// through GetLiveabilityDailyGoal.
        /// </summary>
        protected CurveLiveabilityManager mCurveLiveabilityManager;

        /// <summary>
        /// Daily data types of scheduled activities that the day card loads together with its
        /// measurements. Nothing sets a type here, so it adds none to the filter.
        /// </summary>
        protected ProductionDailyDataType mScheduleActivityTypes;

        #region Properties

        /// <summary>
        /// Identifies which production type this controller serves.
        /// </summary>
        public override ProductionType ProductionType => ProductionType.LayerCommercial;

        #endregion

        #region Overrides
        /// <summary>
        /// Icon key that the day card shows as its production icon.
        /// </summary>
        protected override string HouseIcon => "LayerCommercialHouse";

        protected override string BirdIcon => "Birds";

        protected override string DeadBirdIcon => "DeadBirds";

        #endregion

        /// <summary>
        /// Passes the shared managers on to the base constructor. It keeps the egg and liveability
        /// managers on this class because the layer day card's goal loaders here read from them.
        /// </summary>
        public LayerCommercialProductionController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper timezoneHelper,
            LayerCommercialDeadBirdManager deadBirdManager,
            LayerCommercialWeightManager weightManager,
            LayerCommercialNoteManager noteManager,
            LocationWeightDailyAggrManager weightDailyAggrManager,
            BatchReminderManager reminderManager,
            ProductionsHelper productionHelper,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            CurveWaterValueManager curveWaterValueManager,
            CurveClimateValueManager curveClimateValueManager,
            CurveEggValueManager curveEggValueManager,
            CurveLiveabilityManager curveLiveabilityManager,
            LightInputManager lightInputManager,
            LocationManager locationManager) 
            : base(
                  schedulerProvider,
                  dbService,
                  appSettings,
                  productionHelper,
                  timezoneHelper,
                  deadBirdManager,
                  weightManager,
                  noteManager,
                  weightDailyAggrManager,
                  reminderManager,
                  curveFeedManager,
                  curveFeedValueManager,
                  curveWaterValueManager,
                  curveClimateValueManager,
                  lightInputManager,
                  locationManager)
        {
            mCurveEggValueManager = curveEggValueManager;
            mCurveLiveabilityManager = curveLiveabilityManager;
        }

        #region Base Production Overrides

        /// <summary>
        /// Returns up to two menu groups, in this order: an unnamed activity log group and a named
        /// activities group. Each group appears only when its permission rule passes, and with no
        /// matching permissions the list is empty.
        /// </summary>
        public override List<ProductionMenuGroupData> GetMenuGroupDatas(ProductionData prodData)
        {
            List<ProductionMenuGroupData> menuGroups = new List<ProductionMenuGroupData>();

            // The activity log needs all three read permissions together. If any one is missing,
            // the whole group is left out.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_BROILER_ACTIVITY)
                && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_IN)
                && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_OUT))
            {
                List<ProductionMenuItemModel> activityLogs = new List<ProductionMenuItemModel>();

                activityLogs.Add(new ProductionMenuItemModel()
                {
                    Icon = "ActivityLog",
                    Title = ProductionsStrings.ProductionOverview_RightMenu_ActivityLog,
                    Type = ProductionMenuType.ActivityLog,
                    IsEnabled = true
                });

                menuGroups.Add(new ProductionMenuGroupData()
                {
                    MenuItems = activityLogs
                });
            }

            // Any one of the three write permissions opens the activities group. The group is
            // added whatever the items inside pass, so for example move-in write alone on a
            // BFN-connected location yields a group with no items.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN)
                || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT)
                || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                bool isBfnConnect = false;

                // A readable unit of work is opened just for the BFN connect check and is disposed
                // before the menu items are built.
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    isBfnConnect = mLocationManager.IsLocationHasBFNConnect(readableDb, prodData.LocationId);
                }

                List<ProductionMenuItemModel> activities = new List<ProductionMenuItemModel>();

                // Move-in is hidden on BFN-connected locations. When shown, it is enabled only
                // while the production is empty, and move-out below only while it is occupied.
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN) && !isBfnConnect)
                {
                    activities.Add(new ProductionMenuItemModel()
                    {
                        Icon = "MoveIn",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_MoveIn,
                        Type = ProductionMenuType.MoveIn,
                        IsEnabled = (prodData.State == ProductionState.Empty)
                    });
                }

                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT) && !isBfnConnect)
                {
                    activities.Add(new ProductionMenuItemModel()
                    {
                        Icon = "MoveOut",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_MoveOut,
                        Type = ProductionMenuType.MoveOut,
                        IsEnabled = (prodData.State == ProductionState.Occupied)
                    });
                }

                // Vaccination and treatment do not depend on the BFN connection. They are enabled
                // only while the production is occupied.
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
                {
                    activities.Add(new ProductionMenuItemModel()
                    {
                        Icon = "Vaccination",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_Vaccination,
                        Type = ProductionMenuType.Vaccination,
                        IsEnabled = (prodData.State == ProductionState.Occupied)
                    });

                    activities.Add(new ProductionMenuItemModel()
                    {
                        Icon = "Treatment",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_Treatment,
                        Type = ProductionMenuType.Treatment,
                        IsEnabled = (prodData.State == ProductionState.Occupied)
                    });
                }

                menuGroups.Add(new ProductionMenuGroupData()
                {
                    Name = ProductionsStrings.ProductionOverview_RightMenu_ActivitiesCategory,
                    MenuItems = activities
                });
            }

            return menuGroups;
        }

        /// <summary>
        /// Overview Card UI data preparing method
        /// </summary>
        public override ProductionsOverviewDayCardModel GetOverviewDayData(DatabaseUnitOfWork readableDb,
            ProductionData prodData, int batchDay, CancellationToken ct)
        {
            // \note: Load input data based on production state.
            switch(prodData.State)
            {
                // Empty and error productions get their own cards, and no curve, note or raw data
                // is loaded for them. Every other state falls through to the full card below.
                case ProductionState.Empty:
                    return GetEmptyDayCardInfo(readableDb, prodData);
                case ProductionState.Error:
                    return GetErrorDayCardInfo();
                default:
                    break;
            }

            // The egg and liveability lists hold curve rows for batchDay - 1 and batchDay, which
            // the builders later subtract from each other.
            List<CurveEggValue> dailyEggGoals = GetEggDailyGoal(readableDb, prodData, batchDay);
            List<CurveLiveability> dailyLiveabilityGoal = GetLiveabilityDailyGoal(readableDb, prodData, batchDay);
            Dictionary<Gender, CurveFeedValue> dailyFeedGoal = GetFeedDailyGoal(readableDb, prodData, batchDay);
            CurveWaterValue dailyWaterGoal = GetWaterDailyGoal(readableDb, prodData, batchDay);
            CurveClimateValue dailyClimateGoal = GetClimateDailyGoal(readableDb, prodData, batchDay);

            // The batch day of the current UTC instant decides IsToday and Editable below.
            int todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);
            // The start and end ticks bound this batch day for the note lookup and the gender
            // check. The end tick also fixes the moment the bird count is taken.
            long fromTicks = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
            long toTicks = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);

            List<LayerCommercialNote> notes = mNoteManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTicks, toTicks);

            bool hasNote = notes.Count > 0;
            // Only the existence of a reminder for this batch day and location matters here, not
            // how many there are.
            bool hasReminder = mReminderManager.GetBatchRemindersByDayAndLocation(readableDb, batchDay, prodData.LocationId).Count() > 0;
            // mScheduleActivityTypes is ORed in first. It adds nothing unless a value is set in
            // it, so the filter is the fixed list of measurement types.
            ProductionDailyDataType dailyDataFilter = mScheduleActivityTypes |
                    ProductionDailyDataType.Deadbirds |
                    ProductionDailyDataType.Weights |
                    ProductionDailyDataType.FeedConsumptions |
                    ProductionDailyDataType.WaterConsumptions |
                    ProductionDailyDataType.Light |
                    ProductionDailyDataType.Temperatures |
                    ProductionDailyDataType.Humidities |
                    ProductionDailyDataType.AveragedLayingCycle |
                    ProductionDailyDataType.EggCounts |
                    ProductionDailyDataType.EggWeights;
            // The same batch day is passed as both range bounds, so at most one DailyData per
            // location is expected for this day.
            ProductionDailyDatas dailyRawDatas = mProductionHelper.GetDailyDatas(readableDb, dailyDataFilter,
                prodData, batchDay, batchDay, ct);
            // The bird count at the day's end tick feeds the water and feed inputs, and also the
            // bird total shown on the card.
            ProductionBirdCountData birdCounts = mProductionHelper.GetBirdsCount(readableDb, prodData, toTicks);
            bool isGenderBased = IsGenderBased(readableDb, prodData, fromTicks, toTicks);

            ProductionsOverviewDayCardModel dayData = new ProductionsOverviewDayCardModel();

            dayData.IsToday = (batchDay == todayBatchDay);

            dayData.ProductionIcon = HouseIcon;
            dayData.BatchDay = batchDay;
            dayData.CurrentDateTick = fromTicks;

            dayData.HasNote = hasNote;
            dayData.HasReminder = hasReminder;
            dayData.HasReminderAccess = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_BATCH_REMINDER) || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BATCH_REMINDER);

            // Days up to and including today are editable, and later days are read-only.
            dayData.Editable = batchDay <= todayBatchDay;

            DailyData dailyData = null;
            // Raw data is keyed first by location and then by batch day. When either key is
            // missing, an empty DailyData stands in, so the builders read null totals instead of
            // failing on a missing key.
            if (dailyRawDatas.Datas.ContainsKey(prodData.LocationId) && dailyRawDatas.Datas[prodData.LocationId].ContainsKey(batchDay))
            {
                dailyData = dailyRawDatas.Datas[prodData.LocationId][batchDay];
            }
            else
            {
                dailyData = new DailyData();
            }
            // Cancellation is checked between groups of builders. A cancelled token throws
            // OperationCanceledException and no card is returned.
            ct.ThrowIfCancellationRequested();

            // Inputs appear in the list in the order they are added: egg count, egg weight, dead
            // birds, weight, water, feed, temperature, humidity.
            dayData.DailyInputs = new List<ProductionsOverviewDailyInputModel>();

            // \note: Egg Count
            dayData.DailyInputs.Add(GetEggCountDailyInput(dailyData, prodData, dayData.Editable, dailyEggGoals, batchDay, isGenderBased));

            // \note: Egg Weight
            dayData.DailyInputs.Add(GetEggWeightDailyInput(dailyData, prodData, dayData.Editable, dailyEggGoals, batchDay, isGenderBased));

            ct.ThrowIfCancellationRequested();

            // \note: Dead Birds
            dayData.DailyInputs.Add(GetLayerDeadbirdDailyInput(dailyData, prodData, dayData.Editable, dailyLiveabilityGoal, batchDay, isGenderBased));

            // \note: Weight
            dayData.DailyInputs.Add(GetWeightDailyIinput(dailyData, prodData, dayData.Editable, dailyFeedGoal, isGenderBased));

            // \note: Water
            dayData.DailyInputs.Add(GetWaterConsumptionDailyInput(dailyData, prodData, dayData.Editable, dailyWaterGoal, dailyFeedGoal, birdCounts));

            ct.ThrowIfCancellationRequested();

            // \note: Feed
            dayData.DailyInputs.Add(GetFeedConsumptionDailyInput(dailyData, prodData, dayData.Editable, dailyFeedGoal, birdCounts, false));

            // \note: Temperature
            dayData.DailyInputs.Add(GetTemperatureDailyInput(dailyData, prodData, dayData.Editable, dailyClimateGoal));

            // \note: Humidity
            dayData.DailyInputs.Add(GetHumidityDailyInput(dailyData, prodData, dayData.Editable, dailyClimateGoal));

            // A fresh ObjMetadata gives the default unit and precision for the bird total. Only
            // the first bird slot is filled: the Female icon with the total count.
            ObjMetadata birdCountMetadata = new ObjMetadata();

            dayData.BirdIcon1 = "Female";
            dayData.NumberOfBirds1 = this.GetDisplayValue(birdCountMetadata.Unit, birdCounts.Total, birdCountMetadata.Precision);
            // The note and reminder icons switch to their notification variants when a note or
            // reminder exists for the day.
            dayData.NoteIcon = dayData.HasNote ? "NotesNotification" : "Notes";
            dayData.ReminderIcon = dayData.HasReminder ? "ReminderNotification" : "Reminder";

            return dayData;
        }

        /// <summary>
        /// Always false, so every builder leaves the second value and the gender icons empty
        /// whatever the data is.
        /// </summary>
        protected override bool IsGenderBased(DatabaseUnitOfWork readableDb, ProductionData prodData, long fromTicks, long toTicks)
        {
            return false;
        }

        /// <summary>
        /// Only the total is read. It is null when the day has no data or no dead bird entry, and
        /// the second value is always null.
        /// </summary>
        protected override void GetDeadBirdActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            actualValue1 = dailyData?.DeadBirds?.Total;
            actualValue2 = null;
        }

        protected override void GetWeightActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            actualValue1 = dailyData?.Weights?.Total;
            actualValue2 = null;
        }

        /// <summary>
        /// The per-bird feed total is used as it is. The bird count argument is not read here.
        /// </summary>
        protected override void GetFeedConsumptionActualValues(DailyData dailyData, ProductionBirdCountData birdCountData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            actualValue1 = dailyData?.FeedConsumptionPerBird?.Total;
            actualValue2 = null;
        }

        /// <summary>
        /// Not a base override. Only GetEggWeightDailyInput in this class calls it, and it follows
        /// the same total-only pattern as the overrides above.
        /// </summary>
        protected void GetEggWeightActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            actualValue1 = dailyData?.EggWeights?.Total;
            actualValue2 = null;
        }

        /// <summary>
        /// Called by GetEggCountDailyInput. The value is null when the day has no egg count entry.
        /// </summary>
        protected void GetEggCountActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            actualValue1 = dailyData?.EggCounts?.Total;
            actualValue2 = null;
        }
        #endregion

        #region Daily Input Preparation

        /// <summary>
        /// The base builder fills the actual dead bird part, and this adds the expected count from
        /// the liveability drop between yesterday and today. For example, with liveability 0.990
        /// then 0.985 and 10000 birds moved in: (0.990 - 0.985) × 10000 = 50. A rise in liveability
        /// is clamped to 0. If either day's row is missing, or there are no rows at all, a dash is
        /// shown.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetLayerDeadbirdDailyInput(DailyData dailyData,
            ProductionData prodData, bool editable, List<CurveLiveability> dailyGoals, int batchDay, bool isGenderBased)
        {
            var dailyInput = GetDeadbirdDailyInput(dailyData, prodData, editable, isGenderBased);

            if (dailyGoals != null && dailyGoals.Count > 0)
            {
                CurveLiveability currentDayLiveability = dailyGoals.Find(x => (x.Day == batchDay));
                CurveLiveability yesterdayLiveability = dailyGoals.Find(x => (x.Day == (batchDay - 1)));

                decimal deadbirds = 0.0m;
                if (yesterdayLiveability != null && currentDayLiveability != null)
                {
                    ObjMetadata metadata = new ObjMetadata();
                    deadbirds = (yesterdayLiveability.Liveability - currentDayLiveability.Liveability) * (decimal)prodData.MoveInBirds;
                    deadbirds = deadbirds < 0.0m ? 0.0m : deadbirds;
                    dailyInput.ExpectedValue1 = this.GetDisplayValue(metadata.Unit, deadbirds, metadata.Precision);
                    dailyInput.ShowExpectedValue1 = true;
                }
                else
                {
                    dailyInput.ExpectedValue1 = "-";
                    dailyInput.ShowExpectedValue1 = true;
                }
            }
            else
            {
                // \note: If the pull has not been set, we display dash.
                dailyInput.ExpectedValue1 = "-";
                dailyInput.ShowExpectedValue1 = true;
            }

            return dailyInput;
        }

        /// <summary>
        /// Builds the egg count input. The actual value is the day's total, and the expected value
        /// comes from the cumulative eggs per hen housed curve.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetEggCountDailyInput(DailyData dailyData,
            ProductionData prodData, bool editable, List<CurveEggValue> dailyGoals, int batchDay, bool isGenderBased)
        {
            ProductionsOverviewDailyInputModel eggDailyInput = new ProductionsOverviewDailyInputModel()
            {
                MetadataId = "eggcounts",
                Icon = "EggNumber",
                InputTitle = ProductionsStrings.ProductionCard_EggCount,
                InputType = DailyInputType.EggCount,
                Editable = editable,
                IsGenderBased = isGenderBased
            };

            ObjMetadata metadata = new ObjMetadata();
            decimal? actual1 = default;
            decimal? actual2 = default;

            GetEggCountActualValues(dailyData, isGenderBased, out actual1, out actual2);

            // True whenever a total exists, including a recorded zero. Null means nothing was
            // entered.
            eggDailyInput.HasUserInput1 = dailyData?.EggCounts?.Total != null ? true : false;
            eggDailyInput.HasUserInput2 = false;
            eggDailyInput.ActualValue1 = this.GetDisplayValue(metadata.Unit, actual1, metadata.Precision);
            eggDailyInput.ActualValue2 = null;
            eggDailyInput.ShowActualValue1 = true;
            eggDailyInput.ShowActualValue2 = isGenderBased;
            eggDailyInput.ActualValueIcon1 = isGenderBased ? "Male" : null;
            eggDailyInput.ActualValueIcon2 = isGenderBased ? "Female" : null;
            eggDailyInput.ShowActualIcon1 = !string.IsNullOrEmpty(eggDailyInput.ActualValueIcon1);
            eggDailyInput.ShowActualIcon2 = !string.IsNullOrEmpty(eggDailyInput.ActualValueIcon2);

            // Expected eggs are the day's rise in cumulative eggs per hen housed times the birds
            // moved in. For example, 120.5 then 121.4 with 10000 birds gives 0.9 × 10000 = 9000.
            // If only today's row exists, the cumulative value itself is used. If rows exist but
            // today's is missing, the expected value is left as constructed.
            if (dailyGoals != null && dailyGoals.Count > 0)
            {
                CurveEggValue currentDayLiveability = dailyGoals.Find(x => (x.Day == batchDay));
                CurveEggValue yesterdayLiveability = dailyGoals.Find(x => (x.Day == (batchDay - 1)));

                decimal eggCount = 0.0m;
                if (yesterdayLiveability != null && currentDayLiveability != null)
                {
                    eggCount = (currentDayLiveability.EggsPerHenHousedCum - yesterdayLiveability.EggsPerHenHousedCum) * (decimal)prodData.MoveInBirds;
                    eggCount = eggCount < 0.0m ? 0.0m : eggCount;
                    eggDailyInput.ExpectedValue1 = this.GetDisplayValue(metadata.Unit, eggCount, metadata.Precision);
                    eggDailyInput.ShowExpectedValue1 = true;
                }
                else if(currentDayLiveability != null)
                {
                    eggCount = (currentDayLiveability.EggsPerHenHousedCum) * (decimal)prodData.MoveInBirds;
                    eggCount = eggCount < 0.0m ? 0.0m : eggCount;
                    eggDailyInput.ExpectedValue1 = this.GetDisplayValue(metadata.Unit, eggCount, metadata.Precision);
                    eggDailyInput.ShowExpectedValue1 = true;
                }
            }
            else
            {
                // \note: If the pull has not been set, we display dash.
                eggDailyInput.ExpectedValue1 = "-";
                eggDailyInput.ShowExpectedValue1 = true;
            }

            return eggDailyInput;
        }

        /// <summary>
        /// Builds the egg weight input. Both the actual and the expected values are shown in a unit
        /// chosen from the user's unit system rather than the default metadata.
        /// </summary>
        protected ProductionsOverviewDailyInputModel GetEggWeightDailyInput(DailyData dailyData,
            ProductionData prodData, bool editable, List<CurveEggValue> dailyGoals, int batchDay, bool isGenderBased)
        {
            ProductionsOverviewDailyInputModel weightDailyInput = new ProductionsOverviewDailyInputModel()
            {
                MetadataId = "eggweights",
                Icon = "EggWeight",
                InputTitle = ProductionsStrings.ProductionCard_EggWeight,
                InputType = DailyInputType.EggWeight,
                Editable = editable,
                IsGenderBased = isGenderBased
            };

            ObjMetadata metadata = new ObjMetadata();
            UnitSystem unitSystem = (UnitSystem)mAppSettings.UserUnitSystem;

            // Egg weight gets its own display unit in place of the default metadata. US and
            // Imperial settings show pounds to 3 decimals, and every other setting shows grams
            // with no decimals.
            switch (unitSystem)
            {
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    metadata.Unit = new Pound();
                    metadata.Precision = 3;
                    break;
                default:
                    metadata.Unit = new Gram();
                    metadata.Precision = 0;
                    break;
            }

            decimal? actual1 = default;
            decimal? actual2 = default;

            GetEggWeightActualValues(dailyData, isGenderBased, out actual1, out actual2);

            weightDailyInput.HasUserInput1 = dailyData?.EggWeights?.Total != null ? true : false;
            weightDailyInput.HasUserInput2 = false;
            weightDailyInput.ActualValue1 = this.GetDisplayValue(metadata.Unit, actual1, metadata.Precision);
            weightDailyInput.ActualValue2 = null;
            weightDailyInput.ShowActualValue1 = true;
            weightDailyInput.ShowActualValue2 = isGenderBased;
            weightDailyInput.ActualValueIcon1 = isGenderBased ? "Male" : null;
            weightDailyInput.ActualValueIcon2 = isGenderBased ? "Female" : null;
            weightDailyInput.ShowActualIcon1 = !string.IsNullOrEmpty(weightDailyInput.ActualValueIcon1);
            weightDailyInput.ShowActualIcon2 = !string.IsNullOrEmpty(weightDailyInput.ActualValueIcon2);

            if (dailyGoals != null && dailyGoals.Count > 0)
            {
                CurveEggValue currentDayLiveability = dailyGoals.Find(x => (x.Day == batchDay));
                CurveEggValue yesterdayLiveability = dailyGoals.Find(x => (x.Day == (batchDay - 1)));

                decimal weight = 0.0m;

                // Expected weight per egg is the day's rise in cumulative egg mass divided by the
                // day's rise in cumulative eggs per hen housed. For example, (7560 - 7500) /
                // (121.5 - 120.5) = 60. It is not scaled by bird count. A zero rise in eggs gives
                // 0 instead of dividing by zero.
                if (yesterdayLiveability != null && currentDayLiveability != null)
                {
                    var EggMassCum = (currentDayLiveability.EggMassCum - yesterdayLiveability.EggMassCum);
                    var EggsPerHenHousedCum = (currentDayLiveability.EggsPerHenHousedCum - yesterdayLiveability.EggsPerHenHousedCum);
                    weight = EggsPerHenHousedCum == 0.0m ? 0.0m : (EggMassCum / EggsPerHenHousedCum);
                    weightDailyInput.ExpectedValue1 = this.GetDisplayValue(metadata.Unit, weight, metadata.Precision);
                    weightDailyInput.ShowExpectedValue1 = true;
                }
                else if (currentDayLiveability != null)
                {
                    // With no row for the previous day, the cumulative mass-to-eggs ratio of
                    // today's row is used, again guarded against a zero divisor. If today's row is
                    // missing, the expected value is left as constructed.
                    weight = (currentDayLiveability.EggsPerHenHousedCum) == 0.0m ? 0.0m : (currentDayLiveability.EggMassCum / currentDayLiveability.EggsPerHenHousedCum);
                    weightDailyInput.ExpectedValue1 = this.GetDisplayValue(metadata.Unit, weight, metadata.Precision);
                    weightDailyInput.ShowExpectedValue1 = true;
                }
            }
            else
            {
                // \note: If the pull has not been set, we display dash.
                weightDailyInput.ExpectedValue1 = "-";
                weightDailyInput.ShowExpectedValue1 = true;
            }

            return weightDailyInput;
        }

        /// <summary>
        /// Asks for curve rows from the day before through batchDay, so the builders can subtract
        /// consecutive cumulative values. For batch day 0 the range starts at -1.
        /// </summary>
        protected List<CurveEggValue> GetEggDailyGoal(DatabaseUnitOfWork readableDb, ProductionData productionData,
            int batchDay)
        {
            int yesterdayBatchDay = batchDay - 1;

            return mCurveEggValueManager.GetDataByProfileAndDayRange(readableDb, productionData.CurveProfileId,
                yesterdayBatchDay, batchDay);
        }

        /// <summary>
        /// Uses the same two-day window as GetEggDailyGoal, so GetLayerDeadbirdDailyInput can find
        /// both yesterday's and today's liveability rows.
        /// </summary>
        protected List<CurveLiveability> GetLiveabilityDailyGoal(DatabaseUnitOfWork readableDb, ProductionData productionData,
            int batchDay)
        {
            int yesterdayBatchDay = batchDay - 1;

            return mCurveLiveabilityManager.GetDataByProfileAndDayRange(readableDb, productionData.CurveProfileId,
                yesterdayBatchDay, batchDay);
        }

        #endregion
    }
}
