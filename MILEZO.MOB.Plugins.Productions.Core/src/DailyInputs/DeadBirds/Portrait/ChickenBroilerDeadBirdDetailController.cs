/*
 * Builds the data for the form that adds a chicken broiler dead-bird record for one batch day.
 * GetAddData opens a read-only database unit and creates the default model. It counts the records
 * already stored in that day's tick range to set the limit flag. It loads the hidden dead-reason
 * ids and the bird count at the end of the day. It then attaches the model and builds the
 * properties from the filled result before packaging it.
 */
using MOB.Common.TaskAction;
using MOB.Common.DB;
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait
{
	public class ChickenBroilerDeadBirdDetailController : BaseDeadBirdDetailController<ChickenBroilerDeadBird, ChickenBroilerDeadBirdManager>
	{
		public ChickenBroilerDeadBirdDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, ChickenBroilerDeadBirdManager manager,
			ProductionsHelper productionHelper, UiSettingManager uiSettingManager, LocationManager locationManager, FarmTimeZoneHelper timezoneHelper)
			: base(schedulerProvider, dbService, manager, productionHelper, uiSettingManager, locationManager, timezoneHelper)
		{

		}



		public override Task<MilezoEventArgs<DeadBirdData<ChickenBroilerDeadBird>>> GetAddData(ProductionData prodData, int batchDay)
		{
			return PerformTask("ChickenBroilerDeadBirdDetailController.GetAddData",
				(ct) =>
				{
					// The readable unit is disposed when this block exits, so every query that
					// uses it must run inside the block.
					using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
					{
						ChickenBroilerDeadBird model = InitModel(prodData, batchDay);

						// The start and end ticks bound the batch day, and the end tick is also
						// the moment at which the bird count is taken below.
						var startTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
						var endTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
						// A count equal to AppConstants.MAX_DAILY_INPUT_PER_DAY already sets
						// IsMaxReach, not only a count above it.
						var dataCount = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Count();

						var resultData = new DeadBirdData<ChickenBroilerDeadBird>()
						{
							IsMaxReach = dataCount >= AppConstants.MAX_DAILY_INPUT_PER_DAY,
							HideDeadReasonMetadataIds = mUiSettingManager.GetHideDeadReasonMetadataId(readableDb),
							BirdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick)
						};
						// The model is set before the properties are built, because
						// GetPropertiesWithData works from the result object that now holds it.
						resultData.ModelData.Model = model;
						resultData.ModelData.Properties = GetPropertiesWithData(resultData);

						return base.PackageTaskResult(resultData);
					}

					
				});
		}

		/// <summary>
		/// This override is empty, so chicken broilers get no daily goal and AimForToday stays
		/// null.
		/// </summary>
		protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, DeadBirdData<ChickenBroilerDeadBird> data, ProductionData prodData, int batchDay)
		{
		}
	}
}
