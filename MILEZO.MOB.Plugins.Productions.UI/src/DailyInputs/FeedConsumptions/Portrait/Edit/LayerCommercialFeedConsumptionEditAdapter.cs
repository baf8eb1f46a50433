/*
 * Edit-list adapter for layer commercial feed consumption. It only fixes the record type and
 * passes the initial data to the generic base constructor.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    class LayerCommercialFeedConsumptionEditAdapter : BaseFeedConsumptionEditAdapter<LayerCommercialFeedConsumption>
    {
        public LayerCommercialFeedConsumptionEditAdapter(FeedConsumptionData<LayerCommercialFeedConsumption> datas) : base(datas) { }
    }
}
