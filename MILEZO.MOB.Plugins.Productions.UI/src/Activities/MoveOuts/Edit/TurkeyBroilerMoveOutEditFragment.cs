/*
 * Gives the generic move-out edit fragment its turkey broiler types. A new fragment carries the
 * record id in its arguments, resolves the turkey broiler controller from the app container and
 * binds its current model data through the turkey broiler edit adapter.
 */
using Android.OS;

using Android.Support.V4.App;
using Android.Support.V7.Widget;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    internal class TurkeyBroilerMoveOutEditFragment : BaseMoveOutEditFragment<TurkeyBroilerMoveOut, TurkeyBroilerMoveOutManager, TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager>
    {
        /// <summary>
        /// Puts the id into Arguments so it survives Android recreating the fragment.
        /// </summary>
        public static TurkeyBroilerMoveOutEditFragment NewInstance(string id)
        {
            TurkeyBroilerMoveOutEditFragment fragment = new TurkeyBroilerMoveOutEditFragment();
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveOutController<TurkeyBroilerMoveOut, TurkeyBroilerMoveOutManager, TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager> GetController ()
		{
            // Taken from the shared container on each call.
            return AppState.Instance.Container.GetInstance<TurkeyBroilerMoveOutController>();
		}

		public override BaseMoveOutEditAdapter<TurkeyBroilerMoveOut> GetAdapter ()
		{
			// Reads Data.ModelData when called, so the adapter reflects the fragment's current
			// model.
			return new TurkeyBroilerMoveOutEditAdapter (Data.ModelData);
		}
    }

}
