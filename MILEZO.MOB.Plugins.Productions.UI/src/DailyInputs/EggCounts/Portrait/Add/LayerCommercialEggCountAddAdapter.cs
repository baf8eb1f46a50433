/*
 * Adapter for layer-commercial egg counts that only binds the base adapter to the
 * LayerCommercialEggCount model.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Add
{
    class LayerCommercialEggCountAddAdapter : BaseEggCountAddAdapter<LayerCommercialEggCount>
    {
        public LayerCommercialEggCountAddAdapter(EggCountData<LayerCommercialEggCount> datas)
            : base(datas)
        { }
    }
}
