/*
 * Supplies the chicken broiler pieces the base add fragment needs: a factory that sets the
 * arguments, the controller from the app container, and the adapter.
 */
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    internal class ChickenBroilerMoveInAddFragment : BaseMoveInAddFragment<ChickenBroilerMoveIn, ChickenBroilerMoveInManager>
    {
        public static ChickenBroilerMoveInAddFragment NewInstance(string locationId)
        {
            var fragment = new ChickenBroilerMoveInAddFragment();
            // CreateArgument stores the location id and marks the first load as pending, so
            // OnResume fetches the add data.
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseMoveInController<ChickenBroilerMoveIn, ChickenBroilerMoveInManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerMoveInController>();
        }

        public override BaseMoveInAddAdapter<ChickenBroilerMoveIn> GetAdapter()
        {
            // Called from the base OnCreateView, after OnCreate has set Data, so the adapter
            // starts with restored or empty data.
            return new ChickenBroilerMoveInAddAdapter(Data);
        }
    }
}
