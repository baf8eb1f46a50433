/*
 * Portrait add screen for a commercial layer water consumption entry, on top of the generic add
 * fragment. GetController provides the layer detail controller from the AppState container.
 * GetAdapter provides a layer adapter built over the inherited Data.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class LayerCommercialWaterConsumptionAddFragment : BaseWaterConsumptionAddFragment<LayerCommercialWaterConsumption, LayerCommercialWaterConsumptionManager>
    {
        /// <summary>
        /// Puts the production data and the batch day into Arguments through the inherited
        /// CreateArgument.
        /// </summary>
        public static LayerCommercialWaterConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new LayerCommercialWaterConsumptionAddFragment();
            fragment.Arguments = CreateArgument(prodData, batchDay);

            return fragment;
        }
        public override BaseWaterConsumptionDetailController<LayerCommercialWaterConsumption, LayerCommercialWaterConsumptionManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialWaterConsumptionDetailController>();
        }

        /// <summary>
        /// Every call creates a new adapter around the current Data.
        /// </summary>
        public override BaseWaterConsumptionAddAdapter<LayerCommercialWaterConsumption> GetAdapter()
        {
            return new LayerCommercialWaterConsumptionAddAdapter(Data);
        }

    }
}
