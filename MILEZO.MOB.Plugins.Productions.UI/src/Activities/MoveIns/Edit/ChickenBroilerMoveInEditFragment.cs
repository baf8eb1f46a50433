/*
 * Binds the generic move-in edit fragment to chicken broiler move-in records. The fragment gets
 * its controller from the application's container by concrete type and shows its Data through an
 * adapter that adds nothing to the base edit adapter.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using Android.Content.PM;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit
{
    internal class ChickenBroilerMoveInEditFragment : BaseMoveInEditFragment<ChickenBroilerMoveIn, ChickenBroilerMoveInManager>
    {
        public static ChickenBroilerMoveInEditFragment NewInstance(string id)
        {
            ChickenBroilerMoveInEditFragment fragment = new ChickenBroilerMoveInEditFragment();
            // The id goes into the fragment's Arguments bundle, which Android keeps when it
            // recreates the fragment, instead of into a constructor parameter.
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveInController<ChickenBroilerMoveIn, ChickenBroilerMoveInManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerMoveInController>();
        }

        public override BaseMoveInEditAdapter<ChickenBroilerMoveIn> GetAdapter()
        {
            return new ChickenBroilerMoveInEditAdapter(Data);
        }
    }//end class
    internal class ChickenBroilerMoveInEditAdapter : BaseMoveInEditAdapter<ChickenBroilerMoveIn>
    {
        public ChickenBroilerMoveInEditAdapter(ModelData<ChickenBroilerMoveIn> datas) : base(datas)
        {
        }
    }
}//end namespace
