/*
 * Fits turkey batches into the shared production overview by deriving from
 * BaseProductionController with the turkey record types and overriding its icon names, menu
 * building and per-day value selection. ProductionsOverviewController resolves it from the
 * container when a batch's type is Turkey and calls GetMenuGroupDatas for the right-hand menu.
 * IsGenderBased decides, for a tick range, whether the batch shows male and female columns or one
 * total. The three value overrides then fill two nullable slots from a DailyData record: male and
 * female when gender-based, otherwise the total with slot 2 left null.
 */
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Permissions;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.Productions.LightInputs;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview.Turkey
{
    /// <summary>
    /// The five type arguments are the turkey dead-bird, weight, water-consumption,
    /// feed-consumption and note record types; the dead-bird and weight managers queried below are
    /// the turkey managers passed in the constructor.
    /// </summary>
    public class TurkeyProductionController : BaseProductionController<TurkeyBroilerDeadBird,
                                                                       TurkeyBroilerWeight,
                                                                       TurkeyBroilerWaterConsumption,
                                                                       TurkeyBroilerFeedConsumption,
                                                                       TurkeyBroilerNote>
    {
        /// <summary>
        /// Must stay Turkey: the overview controller maps ProductionType.Turkey to this class, so a
        /// different value here would make the type this controller reports disagree with the
        /// batches routed to it.
        /// </summary>
        public override ProductionType ProductionType => ProductionType.Turkey;
        /// <summary>
        /// Turkey-specific icon names handed to the base class, given as plain string keys.
        /// </summary>
        protected override string HouseIcon { get { return "TurkeyHouse"; } }
        protected override string BirdIcon { get { return "Turkey"; } }
        protected override string DeadBirdIcon { get { return "DeadTurkeys"; } }

        /// <summary>
        /// Every argument goes straight to the base constructor; the base takes productionHelper
        /// before timezoneHelper, so the order differs from this parameter list.
        /// </summary>
        public TurkeyProductionController(global::MOB.Common.TaskAction.ITaskSchedulerProvider schedulerProvider,
                                          global::MOB.Common.DB.IDatabaseService dbService,
                                          ApplicationSettings appSettings,
                                          FarmTimeZoneHelper timezoneHelper,
                                          TurkeyBroilerDeadBirdManager deadBirdManager,
                                          TurkeyBroilerWeightManager weightManager,
                                          TurkeyBroilerNoteManager noteManager,
                                          LocationWeightDailyAggrManager weightDailyAggrManager,
                                          BatchReminderManager reminderManager,
                                          ProductionsHelper productionHelper,
                                          CurveFeedManager curveFeedManager,
                                          CurveFeedValueManager curveFeedValueManager,
                                          CurveWaterValueManager curveWaterValueManager,
                                          CurveClimateValueManager curveClimateValueManager,
                                          LightInputManager lightInputManager,
                                          LocationManager locationManager) : base(schedulerProvider,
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
        { }

        /// <summary>
        /// Builds the right-hand menu. Logs need all three read permissions; activities need any
        /// one write permission, and each item is then filtered by its own permission.
        /// </summary>
        public override List<ProductionMenuGroupData> GetMenuGroupDatas(ProductionData prodData)
        {
            // Starts empty, so a user with none of the checked permissions gets an empty list,
            // never null.
            var menuGroups = new List<ProductionMenuGroupData>();

            // * Logs
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_BROILER_ACTIVITY) 
                && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_IN) 
                && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_OUT))
            {
                // The logs group has no Name, unlike the activities group, and its single item is
                // enabled whatever the batch state.
                menuGroups.Add(new ProductionMenuGroupData()
                {
                    MenuItems = new List<ProductionMenuItemModel>()
                    {
                         new ProductionMenuItemModel()
                         {
                             Icon = "ActivityLog",
                             Title = ProductionsStrings.ProductionOverview_RightMenu_ActivityLog,
                             Type = ProductionMenuType.ActivityLog,
                             IsEnabled = true
                         }
                    }
                });
            }

            // Any one of the three write permissions opens the activities section; each item below
            // then checks its own permission.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN)
                || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT)
                || MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                // * Activities
                var BFNIntegrate = false;
                // A house connected to BFN hides move in, move out and custom move; split stays
                // available.
                using (var readableDb = mDbService.CreateReadable())
                {
                    // prodData is dereferenced here, so it must not be null once a write
                    // permission is held; the database is only opened on this path.
                    BFNIntegrate = mLocationManager.IsLocationHasBFNConnect(readableDb, prodData.LocationId);
                }

                // Items are appended in the order below, which is the order they appear in the
                // group.
                var menuItems = new List<ProductionMenuItemModel>();

                // Move in is enabled only before the batch starts, while move out, move and the
                // activity items need a started batch.
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN) && !BFNIntegrate)
                {
                    // Example: an Empty house shows Move In enabled, while Move Out, Move, Split
                    // and every activity item, all tied to Occupied, are disabled.
                    menuItems.Add(new ProductionMenuItemModel()
                    {
                        Icon = "MoveIn",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_MoveIn,
                        Type = ProductionMenuType.MoveIn,
                        IsEnabled = prodData.State == ProductionState.Empty
                    });
                }

                // Needs WRITE_MOVE_OUT and a house not connected to BFN.
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT) && !BFNIntegrate)
                {
                    // Enabled only for an Occupied house, the reverse of Move In.
                    menuItems.Add(new ProductionMenuItemModel()
                    {
                        Icon = "MoveOut",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_MoveOut,
                        Type = ProductionMenuType.MoveOut,
                        IsEnabled = prodData.State == ProductionState.Occupied
                    });
                }

                // Custom move is not allowed if the location is BFN connected
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN))
                {
                    // Custom move depends on WRITE_MOVE_IN, not WRITE_MOVE_OUT, and is skipped for
                    // BFN houses.
                    if (!BFNIntegrate)
                    {
                        // Enabled only when the house is Occupied and the root batch is still
                        // mixed (AsHatched), so a batch whose root already has a gender cannot be
                        // moved this way.
                        menuItems.Add(new ProductionMenuItemModel()
                        {
                            Icon = "Move",
                            Title = ProductionsStrings.ProductionOverview_RightMenu_Move,
                            Type = ProductionMenuType.Move,
                            IsEnabled = prodData.State == ProductionState.Occupied && prodData.RootGender == Gender.AsHatched
                        });
                    }

                    // Split is added whenever WRITE_MOVE_IN is held, even for BFN houses. Example:
                    // Occupied, root AsHatched and empty SplitId gives enabled; the same batch
                    // with a non-empty SplitId gives disabled, so a batch can be split only once.
                    menuItems.Add(new ProductionMenuItemModel()
                    {
                        Icon = "Split",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_SplitGender,
                        Type = ProductionMenuType.Split,
                        IsEnabled = prodData.State == ProductionState.Occupied && string.IsNullOrEmpty(prodData.SplitId) && prodData.RootGender == Gender.AsHatched
                    });
                }

                // All four activity items share the WRITE_BROILER_ACTIVITY permission and the
                // Occupied rule.
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
                {
                    // Vaccination, like the three items after it, is listed but disabled while the
                    // house is Empty.
                    menuItems.Add(new ProductionMenuItemModel()
                    {
                        Icon = "Vaccination",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_Vaccination,
                        Type = ProductionMenuType.Vaccination,
                        IsEnabled = prodData.State == ProductionState.Occupied
                    });

                    menuItems.Add(new ProductionMenuItemModel()
                    {
                        Icon = "Treatment",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_Treatment,
                        Type = ProductionMenuType.Treatment,
                        IsEnabled = prodData.State == ProductionState.Occupied
                    });

                    menuItems.Add(new ProductionMenuItemModel()
                    {
                        Icon = "MaintainLitterQuality",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_LitterQuality,
                        Type = ProductionMenuType.LitterQuality,
                        IsEnabled = prodData.State == ProductionState.Occupied
                    });

                    menuItems.Add(new ProductionMenuItemModel()
                    {
                        Icon = "GritFeeding",
                        Title = ProductionsStrings.ProductionOverview_RightMenu_GritFeeding,
                        Type = ProductionMenuType.GritFeeding,
                        IsEnabled = prodData.State == ProductionState.Occupied
                    });
                }

                // The activities group is added even if no item passed its permission check, so it
                // can be empty.
                menuGroups.Add(new ProductionMenuGroupData()
                {
                    Name = ProductionsStrings.ProductionOverview_RightMenu_ActivitiesCategory,
                    MenuItems = menuItems
                });
            }

            // When both groups are present, logs come first and activities second.
            return menuGroups;
        }

        /// <summary>
        /// Inputs are shown per gender only when the batch is split at the end of the range and has
        /// no mixed-gender data in it. Any mixed dead-bird or weight record, or any aggregated
        /// weight on the start day, forces totals.
        /// </summary>
        protected override bool IsGenderBased(DatabaseUnitOfWork readableDb, ProductionData prodData, long fromTicks, long toTicks)
        {
            // Only records tagged AsHatched count here; male or female records never block the
            // gender view. Both ends of the tick range are inclusive.
            var deadBird = mDeadBirdManager.GetAllQuery(readableDb)
                                           .Where(x => x.LocationId == prodData.LocationId && x.ActivityTick >= fromTicks && x.ActivityTick <= toTicks && x.Gender == (int)Gender.AsHatched)
                                           .Any();
            // Same inclusive range and AsHatched filter as the dead-bird check, applied to raw
            // weight records.
            var weight = mWeightManager.GetAllQuery(readableDb)
                                       .Where(x => x.LocationId == prodData.LocationId && x.ActivityTick >= fromTicks && x.ActivityTick <= toTicks && x.Gender == (int)Gender.AsHatched)
                                       .Any();

            // Aggregated weights are checked only at fromTicks, not across the whole range.
            var weightAggregated = mWeightDailyAggrManager.GetDataByTick(readableDb, prodData.LocationId, fromTicks).Any();

            // Any one of the three checks is enough to force totals.
            var hasData = deadBird || weight || weightAggregated;
            // IsSplitted is judged at toTicks. Example: a batch split by toTicks with only male
            // and female records gives true; the same batch with one AsHatched weight in range
            // gives false; an unsplit batch gives false whatever its data.
            return mProductionHelper.IsSplitted(prodData, toTicks) && !hasData;
        }

        /// <summary>
        /// Gender-based rows put male in slot 1 and female in slot 2; otherwise the total goes in
        /// slot 1 and slot 2 stays null. Any missing data gives null.
        /// </summary>
        protected override void GetDeadBirdActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            // Null-conditional access means a missing DailyData or DeadBirds object leaves both
            // slots null, so the display shows "-".
            if (isGenderBased)
            {
                // Slot order is fixed: slot 1 is male, slot 2 is female.
                actualValue1 = dailyData?.DeadBirds?.Male;
                actualValue2 = dailyData?.DeadBirds?.Female;
            }
            else
            {
                // Slot 2 is set to null because an out parameter must be assigned on every path.
                actualValue1 = dailyData?.DeadBirds?.Total;
                actualValue2 = null;
            }
        }

        /// <summary>
        /// Weights use the same slot layout as dead birds: male and female when gender-based, else
        /// total and null.
        /// </summary>
        protected override void GetWeightActualValues(DailyData dailyData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            if (isGenderBased)
            {
                actualValue1 = dailyData?.Weights?.Male;
                actualValue2 = dailyData?.Weights?.Female;
            }
            else
            {
                // A missing Weights object or DailyData gives null here, the same as no data.
                actualValue1 = dailyData?.Weights?.Total;
                actualValue2 = null;
            }
        }

        /// <summary>
        /// Feed per bird is always shown as a single total, whatever the gender split.
        /// </summary>
        protected override void GetFeedConsumptionActualValues(DailyData dailyData, ProductionBirdCountData birdCountData, bool isGenderBased, out decimal? actualValue1, out decimal? actualValue2)
        {
            // A missing daily record or feed-per-bird value gives null in slot 1; slot 2 is always
            // null.
            actualValue1 = dailyData?.FeedConsumptionPerBird?.Total;
            actualValue2 = null;
        }
    }
}
