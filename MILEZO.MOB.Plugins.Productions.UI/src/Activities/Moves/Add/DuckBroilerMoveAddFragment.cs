/*
 * Binds the generic move add fragment to the duck broiler types, supplying its controller from the
 * app container and its adapter from the current data.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Moves;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add
{
    internal class DuckBroilerMoveAddFragment : BaseMoveAddFragment<DuckBroilerMove, DuckBroilerMoveManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager, DuckBroilerMoveIn, DuckBroilerMoveInManager>
    {
        /// <summary>
        /// The arguments come from the base CreateArgument, so OnCreate finds the location id under
        /// the key it expects.
        /// </summary>
        public static DuckBroilerMoveAddFragment NewInstance(string locationId)
        {
            var fragment = new DuckBroilerMoveAddFragment();
            fragment.Arguments = BaseMoveAddFragment<DuckBroilerMove, DuckBroilerMoveManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager, DuckBroilerMoveIn, DuckBroilerMoveInManager>.CreateArgument(locationId);
            return fragment;
        }

        /// <summary>
        /// Called once in OnCreate, and the controller comes from the SimpleInjector container held
        /// by AppState.
        /// </summary>
        public override BaseMoveController<DuckBroilerMove, DuckBroilerMoveManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager, DuckBroilerMoveIn, DuckBroilerMoveInManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerMoveController>();
        }

        /// <summary>
        /// Called in OnCreateView, by which time OnCreate has set Data to a new or restored
        /// MoveData, so ModelData is available.
        /// </summary>
        public override BaseMoveAddAdapter<DuckBroilerMove> GetAdapter()
        {
            return new DuckBroilerMoveAddAdapter(this.Data.ModelData);
        }

    }
}
