/*
 * A duck broiler edit fragment that binds the generic edit screen to its duck broiler controller
 * and adapter types. It is created through NewInstance, which packs the record id, batch day and
 * production data into the fragment arguments.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    internal class DuckBroilerFeedConsumptionEditFragment : BaseFeedConsumptionEditFragment<
        DuckBroilerFeedConsumption, DuckBroilerFeedConsumptionManager>
    {
        public static DuckBroilerFeedConsumptionEditFragment NewInstance(string id, int batchDay
            , ProductionData prodData)
        {
            var frag = new DuckBroilerFeedConsumptionEditFragment();
            // Storing the inputs in Arguments, rather than in fields, lets Android restore them
            // when it recreates the fragment.
            frag.Arguments = CreateArgument(id, batchDay, prodData);
            return frag;
        }

        public override BaseFeedConsumptionDetailController<
            DuckBroilerFeedConsumption, DuckBroilerFeedConsumptionManager> GetController()
        {
            // Resolves the controller from the application-wide container rather than constructing
            // it here.
            return AppState.Instance.Container.GetInstance<DuckBroilerFeedConsumptionDetailController>();
        }

        public override BaseFeedConsumptionEditAdapter<DuckBroilerFeedConsumption> GetAdapter()
        {
            // Wraps the fragment's inherited Data in the duck broiler edit adapter.
            return new DuckBroilerFeedConsumptionEditAdapter(Data);
        }
    }
}
