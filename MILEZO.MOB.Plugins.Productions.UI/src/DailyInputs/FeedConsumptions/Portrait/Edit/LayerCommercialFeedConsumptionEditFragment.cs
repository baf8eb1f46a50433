/*
 * A commercial layer edit fragment that binds the generic edit screen to its commercial layer
 * controller and adapter types. It is created through NewInstance, which packs the record id,
 * batch day and production data into the fragment arguments.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    internal class LayerCommercialFeedConsumptionEditFragment : BaseFeedConsumptionEditFragment<
        LayerCommercialFeedConsumption, LayerCommercialFeedConsumptionManager>
    {
        public static LayerCommercialFeedConsumptionEditFragment NewInstance(string id, int batchDay
            , ProductionData prodData)
        {
            var frag = new LayerCommercialFeedConsumptionEditFragment();
            // Storing the inputs in Arguments, rather than in fields, lets Android restore them
            // when it recreates the fragment.
            frag.Arguments = CreateArgument(id, batchDay, prodData);
            return frag;
        }

        public override BaseFeedConsumptionDetailController<
            LayerCommercialFeedConsumption,LayerCommercialFeedConsumptionManager> GetController()
        {
            // Resolves the controller from the application-wide container rather than constructing
            // it here.
            return AppState.Instance.Container.GetInstance<LayerCommercialFeedConsumptionDetailController>();
        }

        public override BaseFeedConsumptionEditAdapter<LayerCommercialFeedConsumption> GetAdapter()
        {
            // Wraps the fragment's inherited Data in the commercial layer edit adapter.
            return new LayerCommercialFeedConsumptionEditAdapter(Data);
        }
    }
}
