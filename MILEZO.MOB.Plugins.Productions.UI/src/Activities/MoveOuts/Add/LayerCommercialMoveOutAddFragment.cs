/*
 * A commercial-layer version of the move-out add fragment. It fixes the four generic types,
 * resolves its controller from the application's SimpleInjector container, and builds its adapter
 * from the current Data. It should be created through NewInstance, because the base OnCreate reads
 * the location id from these arguments.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add {
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
    using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
    using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
    using MILEZO.MOB.UI;
    using Android.Runtime;
    using SimpleInjector;

    internal class LayerCommercialMoveOutAddFragment : BaseMoveOutAddFragment<LayerCommercialMoveOut, LayerCommercialMoveOutManager, LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager> {

        public static LayerCommercialMoveOutAddFragment NewInstance(string locationId) {
            var fragment = new LayerCommercialMoveOutAddFragment();
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseMoveOutController<LayerCommercialMoveOut, LayerCommercialMoveOutManager,
                                                LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager> GetController() {
            return AppState.Instance.Container.GetInstance<LayerCommercialMoveOutController>();
        }

        public override BaseMoveOutAddAdapter<LayerCommercialMoveOut> GetAdapter() {
            // This runs from OnCreateView, once OnCreate has set Data to a new or restored record.
            return new LayerCommercialMoveOutAddAdapter(Data.ModelData);
        }
    }
}
