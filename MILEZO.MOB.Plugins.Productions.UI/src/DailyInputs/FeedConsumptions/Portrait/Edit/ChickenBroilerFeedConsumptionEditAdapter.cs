/*
 * An edit adapter bound to chicken broiler feed consumption data, with all of its behaviour
 * inherited from the generic base adapter.
 */
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    internal class ChickenBroilerFeedConsumptionEditAdapter : BaseFeedConsumptionEditAdapter
        <ChickenBroilerFeedConsumption>
    {
        public ChickenBroilerFeedConsumptionEditAdapter(FeedConsumptionData<ChickenBroilerFeedConsumption> datas)
            : base(datas)
        {

        }
    }
}
