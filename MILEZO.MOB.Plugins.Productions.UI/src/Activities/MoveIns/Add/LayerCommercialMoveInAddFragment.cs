/*
 * Provides the commercial layer controller, adapter and factory that the generic add fragment
 * needs to fetch, edit and save a move-in record.
 */
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    internal class LayerCommercialMoveInAddFragment : BaseMoveInAddFragment<LayerCommercialMoveIn, LayerCommercialMoveInManager>
    {
        public static LayerCommercialMoveInAddFragment NewInstance(string locationId)
        {
            var fragment = new LayerCommercialMoveInAddFragment();
            // The arguments carry the location id and set the first-load flag, so OnResume
            // requests the add data for that location.
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseMoveInController<LayerCommercialMoveIn, LayerCommercialMoveInManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialMoveInController>();
        }

        public override BaseMoveInAddAdapter<LayerCommercialMoveIn> GetAdapter()
        {
            // Called by the base OnCreateView after OnCreate has set Data, so the adapter starts
            // with restored or empty data.
            return new LayerCommercialMoveInAddAdapter(Data);
        }
    }
}
