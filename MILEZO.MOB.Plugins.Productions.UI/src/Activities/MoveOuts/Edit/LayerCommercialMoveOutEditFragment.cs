/*
 * Gives the generic move-out edit fragment its commercial layer types. A new fragment keeps the
 * record id in its arguments, takes the matching controller from the app container and wraps its
 * current model data in the commercial layer edit adapter.
 */
using Android.OS;

using Android.Support.V4.App;
using Android.Support.V7.Widget;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    internal class LayerCommercialMoveOutEditFragment : BaseMoveOutEditFragment<LayerCommercialMoveOut, LayerCommercialMoveOutManager, LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager>
    {
        /// <summary>
        /// Use this factory so the id goes into Arguments; Android restores those when it rebuilds
        /// the fragment, and fields set by hand would be lost.
        /// </summary>
        public static LayerCommercialMoveOutEditFragment NewInstance(string id)
        {
            LayerCommercialMoveOutEditFragment fragment = new LayerCommercialMoveOutEditFragment();
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveOutController<LayerCommercialMoveOut, LayerCommercialMoveOutManager, LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager> GetController ()
		{
            // Resolved from the shared container on every call.
            return AppState.Instance.Container.GetInstance<LayerCommercialMoveOutController>();
		}

		public override BaseMoveOutEditAdapter<LayerCommercialMoveOut> GetAdapter ()
		{
			// Wraps the model data the fragment holds when this is called.
			return new LayerCommercialMoveOutEditAdapter (Data.ModelData);
		}
	}

}
