/*
 * Portrait add screen for a turkey broiler water consumption entry, specialising the generic add
 * fragment. GetController gives it the turkey broiler detail controller resolved from the AppState
 * container. GetAdapter gives it a turkey broiler adapter over the inherited Data.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class TurkeyBroilerWaterConsumptionAddFragment : BaseWaterConsumptionAddFragment<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// Production data and batch day are packed into Arguments by the inherited CreateArgument.
        /// </summary>
        public static TurkeyBroilerWaterConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new TurkeyBroilerWaterConsumptionAddFragment();
            fragment.Arguments = CreateArgument(prodData, batchDay);

            return fragment;
        }
        public override BaseWaterConsumptionDetailController<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerWaterConsumptionDetailController>();
        }

        /// <summary>
        /// A new adapter is created around the current Data on each call.
        /// </summary>
        public override BaseWaterConsumptionAddAdapter<TurkeyBroilerWaterConsumption> GetAdapter()
        {
            return new TurkeyBroilerWaterConsumptionAddAdapter(Data);
        }
    }
}
