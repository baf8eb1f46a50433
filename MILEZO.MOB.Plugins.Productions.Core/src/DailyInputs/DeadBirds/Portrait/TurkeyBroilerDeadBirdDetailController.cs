/*
 * Adapts the shared dead-bird detail flow to turkey broilers, whose records carry a gender.
 * InitModel sets the gender from the production's root gender and switches it to as-hatched when
 * the production counts as split at the end of the batch day. GetPropertiesWithData makes the
 * gender property visible. No daily goal is computed, so AimForToday stays null.
 */
using MOB.Common.TaskAction;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait
{
	public class TurkeyBroilerDeadBirdDetailController : BaseDeadBirdDetailController<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager>
	{
		public TurkeyBroilerDeadBirdDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TurkeyBroilerDeadBirdManager manager,
			ProductionsHelper productionHelper, UiSettingManager uiSettingManager, LocationManager locationManager, FarmTimeZoneHelper timezoneHelper)
			: base(schedulerProvider, dbService, manager, productionHelper, uiSettingManager, locationManager, timezoneHelper)
		{

		}

		protected override TurkeyBroilerDeadBird InitModel(ProductionData prodData, int batchDay)
		{
			TurkeyBroilerDeadBird model = base.InitModel(prodData, batchDay);
			// The gender enum is stored on the model as its integer value.
			model.Gender = (int)prodData.RootGender;

			// The split state is checked at the end tick of the batch day.
			var endTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
			// After a split the record is stored as mixed (as hatched) instead of a single gender.
			if (mProductionHelper.IsSplitted(prodData, endTick))
			{
				model.Gender = (int)Shared.Core.Enums.Gender.AsHatched;
			}

			return model;
		}

		protected override List<IObjProperty> GetPropertiesWithData(DeadBirdData<TurkeyBroilerDeadBird> data)
		{
			var props = base.GetPropertiesWithData(data);
			// The gender property is found by its metadata id. If the base list does not contain
			// it, the list is returned unchanged.
			IObjProperty genderProp = props.Find(p => p.Metadata.Id == GenderProperty.METADATA_ID);
			if (genderProp != null)
			{


				genderProp.Metadata.Visible = true;
			}

			return props;
		}

		/// <summary>
		/// This override is empty, so no daily aim is set for turkey broilers.
		/// </summary>
		protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, DeadBirdData<TurkeyBroilerDeadBird> data, ProductionData prodData, int batchDay)
		{
		}
	}
}
