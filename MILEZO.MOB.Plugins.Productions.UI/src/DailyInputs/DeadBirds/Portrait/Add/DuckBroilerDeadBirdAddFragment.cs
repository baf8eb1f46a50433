/*
 * Add fragment for duck broiler dead birds. It resolves its detail controller from the app
 * container and builds its adapter over Data. All saving and validation come from
 * BaseDeadBirdAddFragment.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add
{
    internal class DuckBroilerDeadBirdAddFragment : BaseDeadBirdAddFragment<DuckBroilerDeadBird, DuckBroilerDeadBirdManager>
    {
        /// <summary>
        /// Production data and batch day are passed on through Arguments.
        /// </summary>
        public static DuckBroilerDeadBirdAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new DuckBroilerDeadBirdAddFragment
            {
                Arguments = CreateArgument(prodData, batchDay)
            };

            return fragment;
        }

        public override BaseDeadBirdDetailController<DuckBroilerDeadBird, DuckBroilerDeadBirdManager> GetController() {
            // Resolved from the container each time it is called.
            return AppState.Instance.Container.GetInstance<DuckBroilerDeadBirdDetailController>();
        }

        public override BaseDeadBirdAddAdapter<DuckBroilerDeadBird> GetAdapter() {
            // Uses the adapter declared alongside the chicken broiler fragment.
            return new DuckBroilerDeadBirdAddAdapter(Data);
        }
    }
}
