/*
 * Fills in the generic move add fragment for turkey broilers by giving it a controller and an
 * adapter that work on the turkey broiler move types.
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
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Moves;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add
{
    internal class TurkeyBroilerMoveAddFragment : BaseMoveAddFragment<TurkeyBroilerMove, TurkeyBroilerMoveManager, TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager, TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager>
    {
        /// <summary>
        /// The arguments are built with the base CreateArgument, so the location id is stored under
        /// the key the base OnCreate reads.
        /// </summary>
        public static TurkeyBroilerMoveAddFragment NewInstance(string locationId)
        {
            var fragment = new TurkeyBroilerMoveAddFragment();
            fragment.Arguments = BaseMoveAddFragment<TurkeyBroilerMove, TurkeyBroilerMoveManager, TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager, TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager>.CreateArgument(locationId);
            return fragment;
        }

        /// <summary>
        /// The base OnCreate calls this once. It resolves the turkey broiler controller from the
        /// SimpleInjector container held by AppState.
        /// </summary>
        public override BaseMoveController<TurkeyBroilerMove, TurkeyBroilerMoveManager, TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager, TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerMoveController>();
        }

        /// <summary>
        /// The base OnCreateView calls this after OnCreate has set Data, so the adapter starts from
        /// either the restored data or new empty data.
        /// </summary>
        public override BaseMoveAddAdapter<TurkeyBroilerMove> GetAdapter()
        {
            return new TurkeyBroilerMoveAddAdapter(this.Data.ModelData);
        }
    }
}
