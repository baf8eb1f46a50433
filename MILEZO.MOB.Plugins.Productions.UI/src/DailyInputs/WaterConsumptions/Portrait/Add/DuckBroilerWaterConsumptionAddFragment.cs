/*
 * Portrait add screen for a duck broiler water consumption entry, specialising the generic add
 * fragment. GetController hands it the duck broiler detail controller resolved from the AppState
 * container. GetAdapter hands it a duck broiler adapter over the inherited Data.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    internal class DuckBroilerWaterConsumptionAddFragment : BaseWaterConsumptionAddFragment<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// The production data and batch day are stored in Arguments by the inherited
        /// CreateArgument.
        /// </summary>
        public static DuckBroilerWaterConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new DuckBroilerWaterConsumptionAddFragment();
            fragment.Arguments = CreateArgument(prodData, batchDay);

            return fragment;
        }
        public override BaseWaterConsumptionDetailController<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerWaterConsumptionDetailController>();
        }

        /// <summary>
        /// A fresh adapter wraps the current Data on every call.
        /// </summary>
        public override BaseWaterConsumptionAddAdapter<DuckBroilerWaterConsumption> GetAdapter()
        {
            return new DuckBroilerWaterConsumptionAddAdapter(Data);
        }
    }
}
