/*
 * Supplies the chicken-broiler settings for the shared generic production controller: its
 * production type, icon names, right-hand menu groups, and how daily actual values are read.
 * GetMenuGroupDatas turns the current user's permissions and the production's state into menu
 * groups. It opens a readable database unit to check the location's BFN connection only when a
 * write permission is present. Gender splitting is switched off, so each actual-value getter puts
 * a daily total in the first output and sets the second to null.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.Productions.Common;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview.Broiler
{
	/// <summary>
	/// Binds the generic base to the chicken-broiler dead-bird, weight, water, feed and note record
	/// types, so the base works on those tables for this production type.
	/// </summary>
	public class BroilerProductionController : BaseProductionController<ChickenBroilerDeadBird, ChickenBroilerWeight, ChickenBroilerWaterConsumption, ChickenBroilerFeedConsumption, ChickenBroilerNote>
	{
		/// <inheritdoc />
		public override ProductionType ProductionType => ProductionType.ChickenBroiler;

		/// <inheritdoc />
		protected override String HouseIcon => "BroilerHouse";

		/// <inheritdoc />
		protected override String BirdIcon => "Birds";

		/// <inheritdoc />
		protected override String DeadBirdIcon => "DeadBirds";
        /// <inheritdoc />
        public BroilerProductionController(ITaskSchedulerProvider schedulerProvider,
												IDatabaseService dbService,
												ApplicationSettings appSettings,
												FarmTimeZoneHelper timezoneHelper,
												ChickenBroilerDeadBirdManager deadBirdManager,
												ChickenBroilerWeightManager weightManager,
												ChickenBroilerNoteManager noteManager,
												LocationWeightDailyAggrManager weightDailyAggrManager,
												BatchReminderManager reminderManager,
												ProductionsHelper productionHelper,
												CurveFeedManager curveFeedManager,
                                                CurveFeedValueManager curveFeedValueManager,
                                                CurveWaterValueManager curveWaterValueManager,
                                                CurveClimateValueManager curveClimateValueManager,
                                                LightInputManager lightInputManager,
                                                LocationManager locationManager) :
			base(	schedulerProvider,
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
                    locationManager) { }
        /// <inheritdoc />
        public override List<ProductionMenuGroupData> GetMenuGroupDatas(ProductionData prodData)
		{
			// Groups are added in a fixed order: the activity-log group first, then the activities
			// group. A user with none of the checked permissions gets an empty list, not null.
			var groupDatas = new List<ProductionMenuGroupData>();
			// Only the activities group below is given a Name; this group's Name is never assigned
			// here.
			var buDataOpNotes = new ProductionMenuGroupData();
			// All three read permissions are required. Lacking any one of them, for example
			// READ_MOVE_OUT, drops the whole activity-log group.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_BROILER_ACTIVITY)
				&& MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_IN)
				&& MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_OUT))
			{
				//Data Operations and Notes
				var buDataOpNotesItems = new List<ProductionMenuItemModel>();

				// The activity log is enabled whatever the production state, unlike the activity
				// items below.
				buDataOpNotesItems.Add(new ProductionMenuItemModel
				{
					Icon = "ActivityLog",
					Title = ProductionsStrings.ProductionOverview_RightMenu_ActivityLog,
					Type = ProductionMenuType.ActivityLog,
					IsEnabled = true
				});

				buDataOpNotes.MenuItems = buDataOpNotesItems;
				groupDatas.Add(buDataOpNotes);
			}

			// Any single write permission is enough to build the group. The group can still end up
			// empty: a user holding only WRITE_MOVE_IN on a BFN-connected location gets an
			// activities group with zero items, and it is still added.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN) ||
				MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT) ||
				MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
			{
				var activitiesGroup = new ProductionMenuGroupData();

				bool isBFNConnected;
				// The readable unit is disposed as soon as the flag is read. The database is hit
				// only inside this branch, so users with no write permission cause no query.
				using (var readableDb = mDbService.CreateReadable())
				{
					isBFNConnected = mLocationManager.IsLocationHasBFNConnect(readableDb, prodData.LocationId);
				}
				//Activities

				var activitiesItems = new List<ProductionMenuItemModel>();

				// On a BFN-connected location move-in is left out entirely, not merely disabled.
				// Otherwise it is clickable only while the house is Empty.
				if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN) && !isBFNConnected)
				{
					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "MoveIn",
						Title = ProductionsStrings.ProductionOverview_RightMenu_MoveIn,
						Type = ProductionMenuType.MoveIn,
						IsEnabled = prodData.State == ProductionState.Empty,
					});
				}

				// Move-out mirrors move-in: hidden when BFN-connected, and enabled only while the
				// production is Occupied.
				if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT) && !isBFNConnected)
				{
					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "MoveOut",
						Title = ProductionsStrings.ProductionOverview_RightMenu_MoveOut,
						Type = ProductionMenuType.MoveOut,
						IsEnabled = prodData.State == ProductionState.Occupied,
					});
				}

				// Vaccination and treatment ignore the BFN connection and depend only on this
				// permission. Both are enabled only while Occupied.
				if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
				{
					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "Vaccination",
						Title = ProductionsStrings.ProductionOverview_RightMenu_Vaccination,
						Type = ProductionMenuType.Vaccination,
						IsEnabled = prodData.State == ProductionState.Occupied
					});

					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "Treatment",
						Title = ProductionsStrings.ProductionOverview_RightMenu_Treatment,
						Type = ProductionMenuType.Treatment,
						IsEnabled = prodData.State == ProductionState.Occupied
					});
				}
				activitiesGroup.Name = ProductionsStrings.ProductionOverview_RightMenu_ActivitiesCategory;
				activitiesGroup.MenuItems = activitiesItems;
				groupDatas.Add(activitiesGroup);
			}

			return groupDatas;
		}
		/// <inheritdoc />
		protected override Boolean IsGenderBased(DatabaseUnitOfWork readableDb, ProductionData prodData, Int64 fromTicks, Int64 toTicks)
		{
			// Always false for broilers, so the base treats every range as a single combined
			// series, whatever the ticks.
			return false;
		}
		/// <inheritdoc />
		protected override void GetDeadBirdActualValues(DailyData dailyData, Boolean isGenderBased, out Decimal? actualValue1, out Decimal? actualValue2)
		{
			// A null dailyData or a null DeadBirds yields a null actual value, not zero. The
			// second value is always null because there is no gender split.
			actualValue1 = dailyData?.DeadBirds?.Total;
			actualValue2 = null;
		}

		/// <inheritdoc />
		protected override void GetWeightActualValues(DailyData dailyData, Boolean isGenderBased, out Decimal? actualValue1, out Decimal? actualValue2)
		{
			// Same null rule as dead birds: a missing day or missing weights give null.
			actualValue1 = dailyData?.Weights?.Total;
			actualValue2 = null;
		}

		/// <inheritdoc />
		protected override void GetFeedConsumptionActualValues(DailyData dailyData, ProductionBirdCountData birdCountData, Boolean isGenderBased, out Decimal? actualValue1, out Decimal? actualValue2)
		{
			// Reads the already computed per-bird feed total from the daily data. A missing day or
			// missing per-bird data gives null.
			actualValue1 = dailyData?.FeedConsumptionPerBird?.Total;
			actualValue2 = null;
		}
	}
}
