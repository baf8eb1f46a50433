/*
 * Binds the layer-commercial weight type to the shared weight-entry screen. It supplies a typed
 * adapter, a factory that stores the production data and batch day as arguments, and a controller
 * taken from the app container.
 */
using Android.OS;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add
{
	internal class LayerCommercialWeightAddAdapter : BaseWeightAddAdapter<LayerCommercialWeight>
	{
		public LayerCommercialWeightAddAdapter(WeightData<LayerCommercialWeight> datas) : base(datas)
		{
		}
	}

	internal class LayerCommercialWeightAddFragment : BaseWeightAddFragment<LayerCommercialWeight, LayerCommercialWeightManager>
	{
		/// <summary>
		/// Use this instead of the constructor, so Arguments hold the keys that OnCreate reads when
		/// there is no saved state.
		/// </summary>
		public static LayerCommercialWeightAddFragment NewInstance(ProductionData prodData, int batchDay)
		{
			LayerCommercialWeightAddFragment fragment = new LayerCommercialWeightAddFragment();

			fragment.Arguments =
				CreateArgument(prodData, batchDay);

			return fragment;
		}

		public override BaseWeightDetailController<LayerCommercialWeight, LayerCommercialWeightManager> GetController()
		{
			return AppState.Instance.Container.GetInstance<LayerCommercialWeightDetailController>();
		}

		public override BaseWeightAddAdapter<LayerCommercialWeight> GetAdapter()
		{
			// Called from OnCreateView, after OnCreate has set Data, so the adapter never receives
			// a null record.
			return new LayerCommercialWeightAddAdapter(Data);
		}
	}
}
