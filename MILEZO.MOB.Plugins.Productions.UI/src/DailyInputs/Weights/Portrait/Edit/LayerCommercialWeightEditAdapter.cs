/*
 * Closes the generic edit adapter over each of the four weight types. These subclasses add no
 * behaviour; they only forward the WeightData to the base constructor, which replaces a null
 * argument with an empty WeightData.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit
{
    /// <summary>
    /// Created by LayerCommercialWeightEditFragment.GetAdapter from the fragment's Data.
    /// </summary>
    internal class LayerCommercialWeightEditAdapter : BaseWeightEditAdapter<LayerCommercialWeight>
    {
        public LayerCommercialWeightEditAdapter(WeightData<LayerCommercialWeight> datas) : base(datas)
        {
        }
    }

    internal class DuckBroilerWeightEditAdapter : BaseWeightEditAdapter<DuckBroilerWeight>
    {
        public DuckBroilerWeightEditAdapter(WeightData<DuckBroilerWeight> datas) : base(datas)
        {
        }
    }

    internal class ChickenBroilerWeightEditAdapter : BaseWeightEditAdapter<ChickenBroilerWeight>
    {
        public ChickenBroilerWeightEditAdapter(WeightData<ChickenBroilerWeight> datas) : base(datas)
        {
        }
    }

    /// <summary>
    /// The turkey variant is refreshed in full by its fragment when the gender property changes and
    /// a gender is set.
    /// </summary>
    internal class TurkeyBroilerWeightEditAdapter : BaseWeightEditAdapter<TurkeyBroilerWeight>
    {
        public TurkeyBroilerWeightEditAdapter(WeightData<TurkeyBroilerWeight> datas) : base(datas)
        {
        }
    }
}
