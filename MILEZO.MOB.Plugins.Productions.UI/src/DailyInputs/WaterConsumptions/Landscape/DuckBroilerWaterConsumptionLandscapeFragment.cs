/*
 * Landscape daily-input fragment for duck broiler water consumption. NewInstance stores the
 * production data in Arguments through the inherited CreateArgument. GetController resolves a
 * DuckBroilerWaterConsumptionLandscapeController from the AppState container for the base fragment
 * to use.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Landscape;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Landscape
{
    public class DuckBroilerWaterConsumptionLandscapeFragment : DailyInputLandscapeFragment
    {
        public static DuckBroilerWaterConsumptionLandscapeFragment NewInstance(ProductionData prodData)
        {
            var fragment = new DuckBroilerWaterConsumptionLandscapeFragment();
            fragment.Arguments = CreateArgument(prodData);

            return fragment;
        }

        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerWaterConsumptionLandscapeController>();
        }
    }
}
