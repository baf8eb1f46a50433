/*
 * Builds the add-form data for a commercial layer dead-bird record and adds a daily mortality aim
 * taken from the liveability curve. GetAddData follows the same steps as the broiler controllers:
 * it creates the model, checks the day's record count against the limit, and loads the hidden
 * dead-reason ids and the end-of-day bird count. GetPropertiesWithData adds aim-for-today and
 * offset properties that are bound to the result object. InitDataDailyGoals then fills AimForToday
 * from the curve profile's liveability on the previous batch day and the current one.
 */
using MOB.Common.TaskAction;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait
{
	public class LayerCommercialDeadBirdDetailController : BaseDeadBirdDetailController<LayerCommercialDeadBird, LayerCommercialDeadBirdManager>
	{
		/// <summary>
		/// Supplies the curve points that InitDataDailyGoals reads. Among these controllers, only
		/// this one takes it.
		/// </summary>
		protected readonly CurveLiveabilityManager mCurveLiveabilityManager;

		public LayerCommercialDeadBirdDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LayerCommercialDeadBirdManager manager,
			ProductionsHelper productionHelper, UiSettingManager uiSettingManager, LocationManager locationManager, FarmTimeZoneHelper timezoneHelper, CurveLiveabilityManager curveLiveabilityManager)
			: base(schedulerProvider, dbService, manager, productionHelper, uiSettingManager, locationManager, timezoneHelper)
		{
			this.mCurveLiveabilityManager = curveLiveabilityManager;
		}



		public override Task<MilezoEventArgs<DeadBirdData<LayerCommercialDeadBird>>> GetAddData(ProductionData prodData, int batchDay)
		{
			return PerformTask("LayerCommercialDeadBirdDetailController.GetAddData",
				(ct) =>
				{
					using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
					{
						LayerCommercialDeadBird model = InitModel(prodData, batchDay);

						var startTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
						var endTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
						var dataCount = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Count();

						var resultData = new DeadBirdData<LayerCommercialDeadBird>()
						{
							IsMaxReach = dataCount >= AppConstants.MAX_DAILY_INPUT_PER_DAY,
							HideDeadReasonMetadataIds = mUiSettingManager.GetHideDeadReasonMetadataId(readableDb),
							BirdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick)
						};
						resultData.ModelData.Model = model;
						resultData.ModelData.Properties = GetPropertiesWithData(resultData);

						// This call reuses the open readable unit, so it has to stay inside the
						// using block.
						InitDataDailyGoals(readableDb, resultData, prodData, batchDay);

						return base.PackageTaskResult(resultData);
					}



				});
		}

		/// <summary>
		/// Starts from the base property list and appends two more properties. Each one gets the
		/// result object as its Obj before Initialize runs.
		/// </summary>
		protected override List<IObjProperty> GetPropertiesWithData(DeadBirdData<LayerCommercialDeadBird> data)
		{
			var props = base.GetPropertiesWithData(data);

			
			List<BaseObjProperty<DeadBirdData<LayerCommercialDeadBird>>> extraProps = new List<BaseObjProperty<DeadBirdData<LayerCommercialDeadBird>>>()
			{
				new AimForTodayProperty<LayerCommercialDeadBird>(),
				new OffsetProperty<LayerCommercialDeadBird>()
			};

			foreach (var itm in extraProps)
			{
				itm.Obj = data;
				itm.Initialize();
			}

			props.AddRange(extraProps);

			return props;
		}

		protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, DeadBirdData<LayerCommercialDeadBird> data, ProductionData prodData, int batchDay)
		{
			int prevBatchDay = batchDay - 1;

			// Requests the curve points for the two days whose liveability difference gives
			// today's expected losses.
			List<CurveLiveability> curveLiabilities = mCurveLiveabilityManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId, prevBatchDay, batchDay);
			// With no curve data, AimForToday stays null. Any returned data sets it to at least 0,
			// even if one of the two days is missing.
			if (curveLiabilities != null && curveLiabilities.Count > 0)
			{
				data.AimForToday = 0;
				var curLive = curveLiabilities.Find(x => x.Day == batchDay);
				var prevLive = curveLiabilities.Find(x => x.Day == prevBatchDay);
				if (prevLive != null && curLive != null)
				{
					// The expected deaths are the fall in liveability from yesterday to today,
					// times the birds moved in. For example, 0.980 on day 9 and 0.975 on day 10
					// with 20000 birds gives 0.005 × 20000 = 100.
					data.AimForToday = (prevLive.Liveability - curLive.Liveability) * prodData.MoveInBirds;
				}
				// If the curve rises between the two days, the result is negative and is clamped
				// to 0.
				if (data.AimForToday < 0)
				{
					data.AimForToday = 0;
				}
			}
		}
	}
}
