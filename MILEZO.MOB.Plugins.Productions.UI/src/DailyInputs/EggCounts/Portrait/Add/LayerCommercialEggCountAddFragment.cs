/*
 * Layer-commercial version of the base egg count add screen: it supplies the model and manager
 * types, a container-resolved controller, and the matching adapter. The factory stores the
 * production data and batch day as arguments.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Add
{
    internal class LayerCommercialEggCountAddFragment : BaseEggCountAddFragment<LayerCommercialEggCount, LayerCommercialEggCountManager>
    {
        public static LayerCommercialEggCountAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var frag = new LayerCommercialEggCountAddFragment();
            frag.Arguments = CreateArgument(prodData, batchDay);
            return frag;
        }

        public override BaseEggCountDetailController<LayerCommercialEggCount, LayerCommercialEggCountManager> GetController()
        {
            // The controller comes from the app container, so this class does not need to know how
            // it is built.
            return AppState.Instance.Container.GetInstance<LayerCommercialEggCountDetailController>();
        }

        public override BaseEggCountAddAdapter<LayerCommercialEggCount> GetAdapter()
        {
            // Runs from OnCreateView, after OnCreate has set Data.
            return new LayerCommercialEggCountAddAdapter(Data);
        }
    }
}
