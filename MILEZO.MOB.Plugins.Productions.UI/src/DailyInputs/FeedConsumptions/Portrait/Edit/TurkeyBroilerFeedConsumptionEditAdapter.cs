/*
 * An edit adapter bound to turkey broiler feed consumption data, with all of its behaviour
 * inherited from the generic base adapter.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    internal class TurkeyBroilerFeedConsumptionEditAdapter : BaseFeedConsumptionEditAdapter
        <TurkeyBroilerFeedConsumption>
    {
        public TurkeyBroilerFeedConsumptionEditAdapter(FeedConsumptionData<TurkeyBroilerFeedConsumption> datas)
            : base(datas)
        {

        }
    }
}
