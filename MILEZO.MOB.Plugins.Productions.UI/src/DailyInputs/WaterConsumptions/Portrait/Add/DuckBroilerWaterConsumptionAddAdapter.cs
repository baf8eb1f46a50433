/*
 * Binds the generic water consumption add adapter to DuckBroilerWaterConsumption; the constructor
 * only passes the data on, and row layout and lookups are inherited.
 */
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class DuckBroilerWaterConsumptionAddAdapter : BaseWaterConsumptionAddAdapter<DuckBroilerWaterConsumption>
    {
        public DuckBroilerWaterConsumptionAddAdapter(WaterConsumptionData<DuckBroilerWaterConsumption> datas) : base(datas) { }
    }
}
