/*
 * Builds the data for the form that adds a duck broiler dead-bird record for one batch day.
 * GetAddData reads everything from one read-only unit: the default model, the number of records
 * stored that day, the hidden dead-reason ids and the bird count at the end of the day. The
 * stored-record count becomes the limit flag. The model is then attached and the property list is
 * built from the completed result.
 */
using MOB.Common.TaskAction;
using MOB.Common.DB;
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait
{
	public class DuckBroilerDeadBirdDetailController : BaseDeadBirdDetailController<DuckBroilerDeadBird, DuckBroilerDeadBirdManager>
	{
		public DuckBroilerDeadBirdDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, DuckBroilerDeadBirdManager manager,
			ProductionsHelper productionHelper, UiSettingManager uiSettingManager, LocationManager locationManager, FarmTimeZoneHelper timezoneHelper)
			: base(schedulerProvider, dbService, manager, productionHelper, uiSettingManager, locationManager, timezoneHelper)
		{

		}



		public override Task<MilezoEventArgs<DeadBirdData<DuckBroilerDeadBird>>> GetAddData(ProductionData prodData, int batchDay)
		{
			return PerformTask("DuckBroilerDeadBirdDetailController.GetAddData",
				(ct) =>
				{
					// All queries share this readable unit and must finish before the using block
					// disposes it.
					using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
					{
						DuckBroilerDeadBird model = InitModel(prodData, batchDay);

						var startTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
						// The end tick closes the range for the record count and also fixes the
						// time at which the birds are counted.
						var endTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
						// IsMaxReach turns true as soon as the day holds as many records as the
						// daily limit.
						var dataCount = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Count();

						var resultData = new DeadBirdData<DuckBroilerDeadBird>()
						{
							IsMaxReach = dataCount >= AppConstants.MAX_DAILY_INPUT_PER_DAY,
							HideDeadReasonMetadataIds = mUiSettingManager.GetHideDeadReasonMetadataId(readableDb),
							BirdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick)
						};
						// The properties are derived from the result after the model is assigned,
						// so this order matters.
						resultData.ModelData.Model = model;
						resultData.ModelData.Properties = GetPropertiesWithData(resultData);

						return base.PackageTaskResult(resultData);
					}

				});
		}

		/// <summary>
		/// This override does nothing, so AimForToday is left null for duck broilers.
		/// </summary>
		protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, DeadBirdData<DuckBroilerDeadBird> data, ProductionData prodData, int batchDay)
		{
		}
	}
}
