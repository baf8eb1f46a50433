/*
 * Gives the generic move-out edit fragment its duck broiler types. A new fragment stores the
 * record id in its arguments, obtains the duck broiler controller from the app container and binds
 * its current model data through the duck broiler edit adapter.
 */
using Android.OS;

using Android.Support.V4.App;
using Android.Support.V7.Widget;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    internal class DuckBroilerMoveOutEditFragment : BaseMoveOutEditFragment<DuckBroilerMoveOut, DuckBroilerMoveOutManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager>
    {
        /// <summary>
        /// Creates the fragment with the id in Arguments, so the id survives the fragment being
        /// recreated by Android.
        /// </summary>
        public static DuckBroilerMoveOutEditFragment NewInstance(string id)
        {
            DuckBroilerMoveOutEditFragment fragment = new DuckBroilerMoveOutEditFragment();
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveOutController<DuckBroilerMoveOut, DuckBroilerMoveOutManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager> GetController ()
		{
            // The controller comes from the shared container on each call.
            return AppState.Instance.Container.GetInstance<DuckBroilerMoveOutController>();
		}

		public override BaseMoveOutEditAdapter<DuckBroilerMoveOut> GetAdapter ()
		{
			// Uses the model data held by the fragment at the moment of the call.
			return new DuckBroilerMoveOutEditAdapter (Data.ModelData);
		}

	}

}
