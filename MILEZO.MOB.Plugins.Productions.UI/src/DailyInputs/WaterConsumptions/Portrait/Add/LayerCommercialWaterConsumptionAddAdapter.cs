/*
 * Binds the generic water consumption add adapter to LayerCommercialWaterConsumption; only the
 * constructor is declared, forwarding the data, and all row handling is inherited.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class LayerCommercialWaterConsumptionAddAdapter : BaseWaterConsumptionAddAdapter<LayerCommercialWaterConsumption>
    {
        public LayerCommercialWaterConsumptionAddAdapter(WaterConsumptionData<LayerCommercialWaterConsumption> datas) : base(datas) { }
    }
}
