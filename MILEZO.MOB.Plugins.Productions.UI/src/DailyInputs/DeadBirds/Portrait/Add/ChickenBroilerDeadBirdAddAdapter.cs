/*
 * Ties the shared dead-bird add adapter to the chicken broiler record type by passing its data
 * straight to the base constructor.
 */
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add
{
    internal class ChickenBroilerDeadBirdAddAdapter : BaseDeadBirdAddAdapter<ChickenBroilerDeadBird>
    {
        public ChickenBroilerDeadBirdAddAdapter(DeadBirdData<ChickenBroilerDeadBird> datas) :
            base(datas)
        {
        }
    }
}
