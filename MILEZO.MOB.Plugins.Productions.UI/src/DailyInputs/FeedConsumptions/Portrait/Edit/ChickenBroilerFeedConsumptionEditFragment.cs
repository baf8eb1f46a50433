/*
 * A chicken broiler edit fragment that binds the generic edit screen to its chicken broiler
 * controller and adapter types. It is created through NewInstance, which packs the record id,
 * batch day and production data into the fragment arguments.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    internal class ChickenBroilerFeedConsumptionEditFragment : BaseFeedConsumptionEditFragment<
        ChickenBroilerFeedConsumption, ChickenBroilerFeedConsumptionManager>
    {
        public static ChickenBroilerFeedConsumptionEditFragment NewInstance(string id, int batchDay
            , ProductionData prodData)
        {
            var frag = new ChickenBroilerFeedConsumptionEditFragment();
            // Storing the inputs in Arguments, rather than in fields, lets Android restore them
            // when it recreates the fragment.
            frag.Arguments = CreateArgument(id, batchDay, prodData);
            return frag;
        }

        public override BaseFeedConsumptionDetailController<
            ChickenBroilerFeedConsumption, ChickenBroilerFeedConsumptionManager> GetController()
        {
            // Resolves the controller from the application-wide container rather than constructing
            // it here.
            return AppState.Instance.Container.GetInstance<ChickenBroilerFeedConsumptionDetailController>();
        }

        public override BaseFeedConsumptionEditAdapter<ChickenBroilerFeedConsumption> GetAdapter()
        {
            // Wraps the fragment's inherited Data in the chicken broiler edit adapter.
            return new ChickenBroilerFeedConsumptionEditAdapter(Data);
        }
    }
}
