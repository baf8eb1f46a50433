/*
 * Binds the generic water consumption add adapter to TurkeyBroilerWaterConsumption; the
 * constructor simply forwards the data, and row layout and lookups are inherited.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class TurkeyBroilerWaterConsumptionAddAdapter : BaseWaterConsumptionAddAdapter<TurkeyBroilerWaterConsumption>
    {
        public TurkeyBroilerWaterConsumptionAddAdapter(WaterConsumptionData<TurkeyBroilerWaterConsumption> datas) : base(datas) { }
    }
}
