/*
 * A landscape daily-input fragment for production data. NewInstance stores that data as the
 * fragment's arguments through the base class's CreateArgument. GetController gives the base class
 * a layer-commercial egg-weight landscape controller taken from the application's container.
 */
using Android.OS;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Landscape;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Landscape {
    public class LayerCommercialEggWeightLandscapeFragment : DailyInputLandscapeFragment {

        public static LayerCommercialEggWeightLandscapeFragment NewInstance(Data.Productions.ProductionData prodData) {
            var f = new LayerCommercialEggWeightLandscapeFragment();
            f.Arguments = DailyInputLandscapeFragment.CreateArgument(prodData);

            return f;
        }

        public override BaseDailyInputLandscapeController GetController() {
            return AppState.Instance.Container.GetInstance<LayerCommercialEggWeightLandscapeController>();
        }

    }
}
