/*
 * Landscape daily-input fragment for commercial layer water consumption. It follows the same
 * pattern as the broiler variants. NewInstance puts the production data into Arguments with the
 * inherited CreateArgument. GetController returns a
 * LayerCommercialWaterConsumptionLandscapeController resolved from the AppState container, which
 * the base fragment works through.
 */
using Android.App;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Landscape;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Landscape
{
    public class LayerCommercialWaterConsumptionLandscapeFragment : DailyInputLandscapeFragment
    {
        public static LayerCommercialWaterConsumptionLandscapeFragment NewInstance(ProductionData prodData)
        {
            var fragment = new LayerCommercialWaterConsumptionLandscapeFragment();
            fragment.Arguments = CreateArgument(prodData);

            return fragment;
        }

        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialWaterConsumptionLandscapeController>();
        }
    }
}
