/*
 * Binds the duck-broiler and chicken-broiler weight types to the shared weight-entry screen. Each
 * fragment gets its controller from the app container and builds a typed adapter over its current
 * Data. The adapters only close the generic type and add no behaviour.
 */
using Android.OS;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add
{
	/// <summary>
	/// Exists so that the generic base adapter has a concrete type for duck-broiler weights.
	/// </summary>
	internal class DuckBroilerWeightAddAdapter : BaseWeightAddAdapter<DuckBroilerWeight>
	{
		public DuckBroilerWeightAddAdapter(WeightData<DuckBroilerWeight> datas) : base(datas)
		{
		}
	}

	internal class ChickenBroilerWeightAddAdapter : BaseWeightAddAdapter<ChickenBroilerWeight>
	{
		public ChickenBroilerWeightAddAdapter(WeightData<ChickenBroilerWeight> datas) : base(datas)
		{
		}
	}

	internal class DuckBroilerWeightAddFragment : BaseWeightAddFragment<DuckBroilerWeight, DuckBroilerWeightManager>
	{
		/// <summary>
		/// Sets up the fragment's arguments, which OnCreate reads on the first creation.
		/// </summary>
		public static DuckBroilerWeightAddFragment NewInstance(ProductionData prodData, int batchDay)
		{
			DuckBroilerWeightAddFragment fragment = new DuckBroilerWeightAddFragment();

			fragment.Arguments =
				CreateArgument(prodData, batchDay);

			return fragment;
		}

		public override BaseWeightDetailController<DuckBroilerWeight, DuckBroilerWeightManager> GetController()
		{
			// The controller comes from the app container, and the base fragment calls this once
			// in OnCreate.
			return AppState.Instance.Container.GetInstance<DuckBroilerWeightDetailController>();
		}

		public override BaseWeightAddAdapter<DuckBroilerWeight> GetAdapter()
		{
			// Wraps the Data that OnCreate set, either the restored record or a new empty one.
			return new DuckBroilerWeightAddAdapter(Data);
		}
	}

	internal class ChickenBroilerWeightAddFragment : BaseWeightAddFragment<ChickenBroilerWeight, ChickenBroilerWeightManager>
	{
		public static ChickenBroilerWeightAddFragment NewInstance(ProductionData prodData, int batchDay)
		{
			ChickenBroilerWeightAddFragment fragment = new ChickenBroilerWeightAddFragment();

			fragment.Arguments =
				CreateArgument(prodData, batchDay);

			return fragment;
		}

		public override BaseWeightDetailController<ChickenBroilerWeight, ChickenBroilerWeightManager> GetController()
		{
			// Works like the duck version, but resolves the chicken-broiler controller.
			return AppState.Instance.Container.GetInstance<ChickenBroilerWeightDetailController>();
		}

		public override BaseWeightAddAdapter<ChickenBroilerWeight> GetAdapter()
		{
			return new ChickenBroilerWeightAddAdapter(Data);
		}
	}
}
