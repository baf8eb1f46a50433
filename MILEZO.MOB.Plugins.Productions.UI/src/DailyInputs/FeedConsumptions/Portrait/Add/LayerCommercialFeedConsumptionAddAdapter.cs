/*
 * Specializes the shared feed-consumption add adapter to layer commercial records; it adds no
 * behavior and passes the data set straight to the base constructor.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
	internal class LayerCommercialFeedConsumptionAddAdapter : BaseFeedConsumptionAddAdapter<LayerCommercialFeedConsumption>
	{
		public LayerCommercialFeedConsumptionAddAdapter(FeedConsumptionData<LayerCommercialFeedConsumption> datas)
			: base(datas) { }
	}
}
