/*
 * Specializes the shared feed-consumption add adapter to turkey broiler records; it adds no
 * behavior and passes the data set straight to the base constructor.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
	internal class TurkeyBroilerFeedConsumptionAddAdapter : BaseFeedConsumptionAddAdapter<TurkeyBroilerFeedConsumption>
	{
		public TurkeyBroilerFeedConsumptionAddAdapter(FeedConsumptionData<TurkeyBroilerFeedConsumption> datas)
			: base(datas) { }
	}
}
