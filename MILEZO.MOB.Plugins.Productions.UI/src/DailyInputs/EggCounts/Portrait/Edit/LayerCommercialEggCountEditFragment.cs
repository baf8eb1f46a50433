/*
 * Ties the generic egg count edit fragment to the layer commercial egg count types. NewInstance
 * packs id, batch day and production data into the fragment's arguments, the controller is taken
 * from the app container, and the adapter wraps the fragment's Data.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Edit
{
    internal class LayerCommercialEggCountEditFragment : BaseEggCountEditFragment<LayerCommercialEggCount, LayerCommercialEggCountManager>
    {
        /// <summary>
        /// The values travel in Arguments, which Android keeps when it recreates a fragment through
        /// its parameterless constructor.
        /// </summary>
        public static LayerCommercialEggCountEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var f = new LayerCommercialEggCountEditFragment();
            f.Arguments = CreateArgument(id, batchDay, prodData);
            return f;
        }

        public override BaseEggCountDetailController<LayerCommercialEggCount, LayerCommercialEggCountManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialEggCountDetailController>();
        }

        public override BaseEggCountEditAdapter<LayerCommercialEggCount> GetAdapter()
        {
            return new LayerCommercialEggCountEditAdapter(this.Data);
        }
    }
}
