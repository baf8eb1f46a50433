/*
 * Supplies the duck-broiler settings for the shared generic production controller: its production
 * type, duck icon names, right-hand menu groups, and how daily actual values are read. The menu
 * follows the same permission and state rules as the chicken broiler. It adds a Move item, tied to
 * the move-in permission and the root gender, and a litter-quality item under the activity
 * permission. The database is opened only to check the location's BFN connection, and only when
 * some write permission is held. Gender splitting is off, so every actual-value getter fills only
 * the first output.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.Productions.Common;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.LightInputs;
using System.Linq;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview.DuckBroiler
{
	/// <summary>
	/// Binds the generic base to the duck record types for dead birds, weights, water, feed and
	/// notes.
	/// </summary>
	public class DuckBroilerProductionController : BaseProductionController<DuckBroilerDeadBird, DuckBroilerWeight, DuckBroilerWaterConsumption, DuckBroilerFeedConsumption, DuckBroilerNote>
	{
		/// <inheritdoc />
		public override ProductionType ProductionType => ProductionType.Ducks;

		/// <inheritdoc />
		protected override String HouseIcon => "DuckHouse";

		/// <inheritdoc />
		protected override String BirdIcon => "Duck";

		/// <inheritdoc />
		protected override String DeadBirdIcon => "DeadDucks";

		/// <inheritdoc />
		public DuckBroilerProductionController(ITaskSchedulerProvider schedulerProvider,
												IDatabaseService dbService,
												ApplicationSettings appSettings,
												FarmTimeZoneHelper timezoneHelper,
												DuckBroilerDeadBirdManager deadBirdManager,
												DuckBroilerWeightManager weightManager,
												DuckBroilerNoteManager noteManager,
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
                    locationManager) {}

		/// <inheritdoc />
		public override List<ProductionMenuGroupData> GetMenuGroupDatas(ProductionData prodData)
		{
			// The activity-log group comes first, then activities. With none of the checked
			// permissions the result is an empty list.
			var groupDatas = new List<ProductionMenuGroupData>();
			// This group keeps an unassigned Name; only the activities group gets one.
			var buDataOpNotes = new ProductionMenuGroupData();
			// All three read permissions must be held, or the activity-log group is omitted.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_BROILER_ACTIVITY)
				&& MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_IN)
				&& MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MOVE_OUT))
			{
				//Data Operations and Notes
				var buDataOpNotesItems = new List<ProductionMenuItemModel>();

				// Always enabled, independent of the production state.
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

			// One write permission suffices. If the only one held is WRITE_MOVE_IN and the
			// location is BFN-connected, an activities group with no items is still added.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN) ||
				MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT) ||
				MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
			{
				var activitiesGroup = new ProductionMenuGroupData();

				bool isBFNConnected;
				// The unit lives only long enough to read the flag, and the query runs only inside
				// this branch.
				using (var readableDb = mDbService.CreateReadable())
				{
					isBFNConnected = mLocationManager.IsLocationHasBFNConnect(readableDb, prodData.LocationId);
				}
				//Activities

				var activitiesItems = new List<ProductionMenuItemModel>();

				// Hidden on BFN-connected locations; enabled only while the house is Empty.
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

				// Hidden on BFN-connected locations; enabled only while Occupied.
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

				// Move reuses the move-in permission and the BFN rule rather than a permission of
				// its own. It is enabled only when the production is Occupied and RootGender is
				// AsHatched. For example, an Occupied production with any other root gender shows
				// Move but disabled, and an Empty one shows it disabled whatever the gender.
				if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN) && !isBFNConnected)
				{
					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "Move",
						Title = ProductionsStrings.ProductionOverview_RightMenu_Move,
						Type = ProductionMenuType.Move,
						IsEnabled = prodData.State == ProductionState.Occupied && prodData.RootGender == Gender.AsHatched,
					});
				}

				// Not affected by the BFN connection. Vaccination, treatment and litter quality
				// all need this one permission and are enabled only while Occupied.
				if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
				{
					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "Vaccination",
						Title = ProductionsStrings.ProductionOverview_RightMenu_Vaccination,
						Type = ProductionMenuType.Vaccination,
						IsEnabled = prodData.State == ProductionState.Occupied,
					});

					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "Treatment",
						Title = ProductionsStrings.ProductionOverview_RightMenu_Treatment,
						Type = ProductionMenuType.Treatment,
						IsEnabled = prodData.State == ProductionState.Occupied,
					});

					// Litter quality is the item this menu has beyond the chicken-broiler activity
					// set.
					activitiesItems.Add(new ProductionMenuItemModel
					{
						Icon = "MaintainLitterQuality",
						Title = ProductionsStrings.ProductionOverview_RightMenu_LitterQuality,
						Type = ProductionMenuType.LitterQuality,
						IsEnabled = prodData.State == ProductionState.Occupied,
					});
				}
				// Items keep the order they were added in: move-in, move-out, move, vaccination,
				// treatment, litter quality, each present only if its check passed.
				activitiesGroup.Name = ProductionsStrings.ProductionOverview_RightMenu_ActivitiesCategory;
				activitiesGroup.MenuItems = activitiesItems;
				groupDatas.Add(activitiesGroup);
			}

			return groupDatas;
		}

		/// <inheritdoc />
		protected override Boolean IsGenderBased(DatabaseUnitOfWork readableDb, ProductionData prodData, Int64 fromTicks, Int64 toTicks)
		{
			// Always false, so ranges are never split by gender and the getters below ignore their
			// isGenderBased argument.
			return false;
		}

		/// <inheritdoc />
		protected override void GetDeadBirdActualValues(DailyData dailyData, Boolean isGenderBased, out Decimal? actualValue1, out Decimal? actualValue2)
		{
			// Null dailyData or null DeadBirds gives a null value rather than zero. The second
			// value is always null.
			actualValue1 = dailyData?.DeadBirds?.Total;
			actualValue2 = null;
		}

		/// <inheritdoc />
		protected override void GetWeightActualValues(DailyData dailyData, Boolean isGenderBased, out Decimal? actualValue1, out Decimal? actualValue2)
		{
			// A missing day or missing weights yield null.
			actualValue1 = dailyData?.Weights?.Total;
			actualValue2 = null;
		}

		/// <inheritdoc />
		protected override void GetFeedConsumptionActualValues(DailyData dailyData, ProductionBirdCountData birdCountData, Boolean isGenderBased, out Decimal? actualValue1, out Decimal? actualValue2)
		{
			// Takes the precomputed per-bird feed total from the daily data, or null when the day
			// or that data is absent.
			actualValue1 = dailyData?.FeedConsumptionPerBird?.Total;
			actualValue2 = null;
		}
	}
}
