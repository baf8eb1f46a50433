/*
 * Edit list adapter for layer commercial egg weights; it fixes the base adapter's type parameter
 * and passes the data straight to the base constructor.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit
{
    class LayerCommercialEggWeightEditAdapter : BaseEggWeightEditAdapter<LayerCommercialEggWeight>
    {
        public LayerCommercialEggWeightEditAdapter(EggWeightData<LayerCommercialEggWeight> datas) : base(datas)
        {
        }
    }
}
