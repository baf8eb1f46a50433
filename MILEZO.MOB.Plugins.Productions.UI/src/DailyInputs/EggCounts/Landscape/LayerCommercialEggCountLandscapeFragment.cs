/*
 * Landscape layer-commercial egg count fragment: the factory packs the production data into the
 * fragment's arguments through the base CreateArgument, and the controller comes from the app
 * container.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Landscape;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Landscape
{
    public class LayerCommercialEggCountLandscapeFragment : DailyInputLandscapeFragment
    {
        public static LayerCommercialEggCountLandscapeFragment NewInstance(ProductionData prodData)
        {
            var frag = new LayerCommercialEggCountLandscapeFragment();
            frag.Arguments = CreateArgument(prodData);
            return frag;
        }

        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialEggCountLandscapeController>();
        }
    }
}
