/*
 * Binds the generic water consumption add adapter to ChickenBroilerWaterConsumption; the
 * constructor only forwards the data, and all row layout is inherited.
 */
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class ChickenBroilerWaterConsumptionAddAdapter : BaseWaterConsumptionAddAdapter<ChickenBroilerWaterConsumption>
    {
        public ChickenBroilerWaterConsumptionAddAdapter(WaterConsumptionData<ChickenBroilerWaterConsumption> datas) : base(datas) { }
    }
}
