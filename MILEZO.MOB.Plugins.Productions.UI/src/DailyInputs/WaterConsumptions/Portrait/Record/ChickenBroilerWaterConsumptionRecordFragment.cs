/*
 * Chicken-broiler variant of the water-consumption record list. NewInstance packs the production
 * data and batch day into Arguments, GetController resolves
 * ChickenBroilerWaterConsumptionDetailController from the app container, and row taps open
 * ChickenBroilerWaterConsumptionEditActivity.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Edit;
using MILEZO.MOB.UI;
using Android.Content;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record
{
	internal class ChickenBroilerWaterConsumptionRecordFragment : BaseWaterConsumptionRecordFragment
	{
		/// <summary>
		/// Values go into Arguments rather than a constructor because Android recreates fragments
		/// with the parameterless constructor and the base OnCreate reads them back.
		/// </summary>
		public static ChickenBroilerWaterConsumptionRecordFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData, int batchDay)
		{
			var fragment = new ChickenBroilerWaterConsumptionRecordFragment();
			fragment.Arguments = CreateArgument(prodData, batchDay);
			return fragment;
		}

		public override IDailyInputListController GetController()
		{
			return AppState.Instance.Container
				.GetInstance<ChickenBroilerWaterConsumptionDetailController>();
		}

		public override BaseWaterConsumptionRecordAdapter GetAdapter()
		{
			// Called from the base OnCreateView, after OnCreate has set Data to an empty or
			// restored list.
			return new BaseWaterConsumptionRecordAdapter(Activity, Data);
		}

		public override Intent GetEditRecordIntent()
		{
			return new Intent(Context, typeof(ChickenBroilerWaterConsumptionEditActivity));
		}
	}
}
