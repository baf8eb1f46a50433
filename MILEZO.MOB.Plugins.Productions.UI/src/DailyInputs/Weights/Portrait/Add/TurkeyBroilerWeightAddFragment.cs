/*
 * Turkey-broiler weight entry form built on the generic BaseWeightAddFragment. NewInstance stores
 * the production data and batch day in Arguments, GetController resolves
 * TurkeyBroilerWeightDetailController, and GetAdapter wraps the fragment's Data in
 * TurkeyBroilerWeightAddAdapter, which adds nothing to BaseWeightAddAdapter.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI;
using Android.App;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add
{
	internal class TurkeyBroilerWeightAddFragment : BaseWeightAddFragment<TurkeyBroilerWeight, TurkeyBroilerWeightManager>
	{
		public static TurkeyBroilerWeightAddFragment NewInstance(MILEZO.MOB.Data.Productions.ProductionData prodData, int batchDay)
		{
			return new TurkeyBroilerWeightAddFragment
			{
				Arguments = CreateArgument(prodData, batchDay)
			};
		}

		public override BaseWeightDetailController<TurkeyBroilerWeight, TurkeyBroilerWeightManager> GetController()
		{
			return AppState.Instance.Container.GetInstance<TurkeyBroilerWeightDetailController>();
		}

		public override BaseWeightAddAdapter<TurkeyBroilerWeight> GetAdapter()
		{
			return new TurkeyBroilerWeightAddAdapter(Data);
		}

		protected override void HandlePropertyIsDirty(
			MILEZO.MOB.Data.Property.IObjProperty property,
			bool isDirty)
		{
			// Only a change to the gender property triggers a full rebind, and only once a gender
			// is set; clearing it or changing any other property leaves the rows as they are.
			if (property.Metadata.Id
				== MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights.Properties.GenderProperty
					.METADATA_ID)
			{
				if (Data.ModelData.Model.Gender != null)
				{
					mAdapter.NotifyDataSetChanged();
				}
			}
		}
	}

	internal class TurkeyBroilerWeightAddAdapter : BaseWeightAddAdapter<TurkeyBroilerWeight>
	{
		public TurkeyBroilerWeightAddAdapter(WeightData<TurkeyBroilerWeight> datas)
			: base(datas)
		{
		}
	}
}
