/*
 * Gives the generic move-out edit fragment its chicken broiler types. A new fragment carries the
 * record id in its arguments, takes its controller from the app container and wraps its current
 * model data in the chicken broiler edit adapter.
 */
using Android.OS;

using Android.Support.V4.App;
using Android.Support.V7.Widget;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    internal class ChickenBroilerMoveOutEditFragment : BaseMoveOutEditFragment<ChickenBroilerMoveOut, ChickenBroilerMoveOutManager, ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager>
    {
        /// <summary>
        /// Build instances here rather than with new alone, because the id must sit in Arguments,
        /// which Android restores when it recreates the fragment.
        /// </summary>
        public static ChickenBroilerMoveOutEditFragment NewInstance(string id)
        {
            ChickenBroilerMoveOutEditFragment fragment = new ChickenBroilerMoveOutEditFragment();
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveOutController<ChickenBroilerMoveOut, ChickenBroilerMoveOutManager, ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager> GetController ()
		{
            // Resolved from the shared container at each call.
            return AppState.Instance.Container.GetInstance<ChickenBroilerMoveOutController>();
		}

		public override BaseMoveOutEditAdapter<ChickenBroilerMoveOut> GetAdapter ()
		{
			// Reads Data.ModelData at call time, so the adapter shows whatever model the fragment
			// holds then.
			return new ChickenBroilerMoveOutEditAdapter (Data.ModelData);
		}

	}

}
