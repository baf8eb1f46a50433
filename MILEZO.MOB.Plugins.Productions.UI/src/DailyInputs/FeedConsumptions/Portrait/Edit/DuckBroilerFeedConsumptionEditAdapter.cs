/*
 * An edit adapter bound to duck broiler feed consumption data, with all of its behaviour inherited
 * from the generic base adapter.
 */
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    internal class DuckBroilerFeedConsumptionEditAdapter : BaseFeedConsumptionEditAdapter
        <DuckBroilerFeedConsumption>
    {
        public DuckBroilerFeedConsumptionEditAdapter(FeedConsumptionData<DuckBroilerFeedConsumption> datas)
            : base(datas)
        {

        }
    }
}
