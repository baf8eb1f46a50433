/*
 * Portrait add screen for a chicken broiler water consumption entry, built on the generic add
 * fragment. GetController supplies the chicken broiler detail controller from the AppState
 * container. GetAdapter supplies a chicken broiler adapter over the inherited Data.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.UI;
using Android.App;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    
    internal class ChickenBroilerWaterConsumptionAddFragment : BaseWaterConsumptionAddFragment<ChickenBroilerWaterConsumption, ChickenBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// Both the production data and the batch day go into Arguments through the inherited
        /// CreateArgument.
        /// </summary>
        public static ChickenBroilerWaterConsumptionAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new ChickenBroilerWaterConsumptionAddFragment();
            fragment.Arguments = CreateArgument(prodData, batchDay);

            return fragment;
        }
        public override BaseWaterConsumptionDetailController<ChickenBroilerWaterConsumption, ChickenBroilerWaterConsumptionManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerWaterConsumptionDetailController>();
        }

        /// <summary>
        /// Each call builds a new adapter around the current Data.
        /// </summary>
        public override BaseWaterConsumptionAddAdapter<ChickenBroilerWaterConsumption> GetAdapter()
        {
            return new ChickenBroilerWaterConsumptionAddAdapter(Data);
        }

    }
}
