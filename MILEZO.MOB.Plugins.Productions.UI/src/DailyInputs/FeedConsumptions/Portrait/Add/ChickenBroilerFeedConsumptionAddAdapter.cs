/*
 * Specializes the shared feed-consumption add adapter to chicken broiler records; it adds no
 * behavior and passes the data set straight to the base constructor.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
	internal class ChickenBroilerFeedConsumptionAddAdapter : BaseFeedConsumptionAddAdapter<ChickenBroilerFeedConsumption>
	{
		public ChickenBroilerFeedConsumptionAddAdapter(FeedConsumptionData<ChickenBroilerFeedConsumption> datas)
			: base(datas) { }
	}
}
