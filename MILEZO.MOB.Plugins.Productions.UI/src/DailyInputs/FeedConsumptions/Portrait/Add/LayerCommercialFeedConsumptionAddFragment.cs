/*
 * Fits the shared add screen to layer commercial records. NewInstance places the production data
 * and batch day in the fragment arguments, and the base class reads them back in OnCreate.
 */
using System.ComponentModel;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
	internal class LayerCommercialFeedConsumptionAddFragment
		: BaseFeedConsumptionAddFragment<LayerCommercialFeedConsumption, LayerCommercialFeedConsumptionManager>
	{
		public static LayerCommercialFeedConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
		{
			var frag = new LayerCommercialFeedConsumptionAddFragment();
			frag.Arguments = CreateArgument(prodData, batchDay);
			return frag;
		}
		public override BaseFeedConsumptionDetailController<LayerCommercialFeedConsumption, LayerCommercialFeedConsumptionManager> GetController()
		{
			// Resolved from the app container once, in the base OnCreate.
			return AppState.Instance.Container.GetInstance<LayerCommercialFeedConsumptionDetailController>();
		}
		public override BaseFeedConsumptionAddAdapter<LayerCommercialFeedConsumption> GetAdapter()
		{
			// Data is already set by OnCreate when OnCreateView calls this.
			return new LayerCommercialFeedConsumptionAddAdapter(Data);
		}
	}
}
