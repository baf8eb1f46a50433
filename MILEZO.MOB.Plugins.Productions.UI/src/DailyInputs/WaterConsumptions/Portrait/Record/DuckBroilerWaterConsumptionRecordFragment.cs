/*
 * Duck-broiler variant of the water-consumption record list. NewInstance stores the production
 * data and batch day in Arguments through CreateArgument, GetController resolves
 * DuckBroilerWaterConsumptionDetailController from the app container, and tapping a row opens
 * DuckBroilerWaterConsumptionEditActivity.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Edit;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record
{
	internal class DuckBroilerWaterConsumptionRecordFragment : BaseWaterConsumptionRecordFragment
	{
		/// <summary>
		/// Arguments carry the state because Android recreates fragments with the parameterless
		/// constructor.
		/// </summary>
		public static DuckBroilerWaterConsumptionRecordFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData, int batchDay)
		{
			var fragment = new DuckBroilerWaterConsumptionRecordFragment();
			fragment.Arguments = CreateArgument(prodData, batchDay);
			return fragment;
		}

		public override IDailyInputListController GetController()
		{
			return AppState.Instance.Container
				.GetInstance<DuckBroilerWaterConsumptionDetailController>();
		}

		public override BaseWaterConsumptionRecordAdapter GetAdapter()
		{
			// Runs in the base OnCreateView, so Data is already the empty or restored list from
			// OnCreate.
			return new BaseWaterConsumptionRecordAdapter(Activity, Data);
		}

		public override Intent GetEditRecordIntent()
		{
			return new Intent(Context, typeof(DuckBroilerWaterConsumptionEditActivity));
		}
	}
}
