/*
 * Fills in the duck broiler parts of the base add fragment: an argument-setting factory, the
 * controller resolved from the app container, and the list adapter.
 */
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    internal class DuckBroilerMoveInAddFragment : BaseMoveInAddFragment<DuckBroilerMoveIn, DuckBroilerMoveInManager>
    {
        public static DuckBroilerMoveInAddFragment NewInstance(string locationId)
        {
            var fragment = new DuckBroilerMoveInAddFragment();
            // The arguments hold the location id and a pending first-load flag, so OnResume
            // requests the add data.
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseMoveInController<DuckBroilerMoveIn, DuckBroilerMoveInManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerMoveInController>();
        }

        public override BaseMoveInAddAdapter<DuckBroilerMoveIn> GetAdapter()
        {
            // Runs from the base OnCreateView once OnCreate has assigned Data, so the adapter
            // starts with restored or empty data.
            return new DuckBroilerMoveInAddAdapter(Data);
        }
    }
}
