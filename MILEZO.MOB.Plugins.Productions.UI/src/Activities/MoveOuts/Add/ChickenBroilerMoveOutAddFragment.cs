/*
 * A chicken-broiler version of the move-out add fragment. It fixes the four generic types,
 * resolves its controller from the application's SimpleInjector container, and builds its adapter
 * from the current Data. It should be created through NewInstance, because the base OnCreate reads
 * the location id from the arguments this method sets.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add {
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
    using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
    using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
    using MILEZO.MOB.UI;
    using Android.Runtime;
    using SimpleInjector;

    internal class ChickenBroilerMoveOutAddFragment : BaseMoveOutAddFragment<ChickenBroilerMoveOut, ChickenBroilerMoveOutManager,
                                                                                ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager> {

        public static ChickenBroilerMoveOutAddFragment NewInstance(string locationId) {
            var fragment = new ChickenBroilerMoveOutAddFragment();
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseMoveOutController<ChickenBroilerMoveOut, ChickenBroilerMoveOutManager,
                                                ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager> GetController() {
            return AppState.Instance.Container.GetInstance<ChickenBroilerMoveOutController>();
        }

        public override BaseMoveOutAddAdapter<ChickenBroilerMoveOut> GetAdapter() {
            // This runs from OnCreateView, after OnCreate has set Data, so ModelData holds either
            // the new record or the restored one.
            return new ChickenBroilerMoveOutAddAdapter(Data.ModelData);
        }
    }
}
