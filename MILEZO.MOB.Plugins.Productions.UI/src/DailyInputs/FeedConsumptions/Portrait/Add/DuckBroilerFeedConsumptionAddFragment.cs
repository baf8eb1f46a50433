/*
 * Fits the shared add screen to duck broiler records. NewInstance stores the production data and
 * batch day as arguments, the controller comes from the app container, and the adapter wraps Data.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
	internal class DuckBroilerFeedConsumptionAddFragment
		: BaseFeedConsumptionAddFragment<DuckBroilerFeedConsumption, DuckBroilerFeedConsumptionManager>
	{
		public static DuckBroilerFeedConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
		{
			var frag = new DuckBroilerFeedConsumptionAddFragment();
			frag.Arguments = CreateArgument(prodData, batchDay);
			return frag;
		}
		public override BaseFeedConsumptionDetailController<DuckBroilerFeedConsumption, DuckBroilerFeedConsumptionManager> GetController()
		{
			return AppState.Instance.Container.GetInstance<DuckBroilerFeedConsumptionDetailController>();
		}
		public override BaseFeedConsumptionAddAdapter<DuckBroilerFeedConsumption> GetAdapter()
		{
			// Runs from OnCreateView after OnCreate has set Data, so the adapter receives either
			// the new or the restored record set.
			return new DuckBroilerFeedConsumptionAddAdapter(Data);
		}
	}
}
