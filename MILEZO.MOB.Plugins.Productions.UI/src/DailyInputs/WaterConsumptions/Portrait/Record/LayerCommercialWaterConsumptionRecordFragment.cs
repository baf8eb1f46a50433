/*
 * Commercial-layer variant of the water-consumption record list. NewInstance packs the production
 * data and batch day into Arguments, GetController resolves
 * LayerCommercialWaterConsumptionDetailController from the app container, and row taps open
 * LayerCommercialWaterConsumptionEditActivity.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Edit;
using MILEZO.MOB.UI;
using Android.Content;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record
{
	internal class LayerCommercialWaterConsumptionRecordFragment : BaseWaterConsumptionRecordFragment
	{
		/// <summary>
		/// Arguments hold the values because Android recreates fragments with the parameterless
		/// constructor and the base OnCreate reads them back.
		/// </summary>
		public static LayerCommercialWaterConsumptionRecordFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData, int batchDay)
		{
			var fragment = new LayerCommercialWaterConsumptionRecordFragment();
			fragment.Arguments = CreateArgument(prodData, batchDay);
			return fragment;
		}

		public override IDailyInputListController GetController()
		{
			return AppState.Instance.Container
				.GetInstance<LayerCommercialWaterConsumptionDetailController>();
		}

		public override BaseWaterConsumptionRecordAdapter GetAdapter()
		{
			// Called from the base OnCreateView, after OnCreate has set Data to an empty or
			// restored list.
			return new BaseWaterConsumptionRecordAdapter(Activity, Data);
		}

		public override Intent GetEditRecordIntent()
		{
			return new Intent(Context, typeof(LayerCommercialWaterConsumptionEditActivity));
		}
	}
}
