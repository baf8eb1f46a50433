/*
 * Add fragment for chicken broiler dead birds, with its controller resolved from the app container
 * and an adapter built over its Data. The file also declares the duck broiler adapter that
 * DuckBroilerDeadBirdAddFragment creates.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add
{
    internal class ChickenBroilerDeadBirdAddFragment : BaseDeadBirdAddFragment<ChickenBroilerDeadBird, ChickenBroilerDeadBirdManager>
    {
        /// <summary>
        /// Production data and batch day travel to the fragment through Arguments.
        /// </summary>
        public static ChickenBroilerDeadBirdAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new ChickenBroilerDeadBirdAddFragment
            {
                Arguments = CreateArgument(prodData, batchDay)
            };

            return fragment;
        }

        public override BaseDeadBirdDetailController<ChickenBroilerDeadBird, ChickenBroilerDeadBirdManager> GetController()
        {
            // Resolved from the container on each call.
            return AppState.Instance.Container.GetInstance<ChickenBroilerDeadBirdDetailController>();
        }

        public override BaseDeadBirdAddAdapter<ChickenBroilerDeadBird> GetAdapter() {
            // The adapter is built over the fragment's current Data.
            return new ChickenBroilerDeadBirdAddAdapter(Data);
        }
    }

    /// <summary>
    /// Adds nothing to the base adapter; it only fixes the type argument to the duck broiler
    /// record.
    /// </summary>
    internal class DuckBroilerDeadBirdAddAdapter : BaseDeadBirdAddAdapter<Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds.DuckBroilerDeadBird> {
        public DuckBroilerDeadBirdAddAdapter(DeadBirdData<Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds.DuckBroilerDeadBird> datas) : base(datas) {

        }
    }
}
