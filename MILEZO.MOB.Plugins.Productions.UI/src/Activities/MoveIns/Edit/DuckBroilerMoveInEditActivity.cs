/*
 * Wires duck and turkey broiler move-ins into the shared edit screen, with one portrait activity,
 * one fragment and one adapter per species. Each activity builds its species' fragment from the
 * record id, and each fragment stores that id in its Arguments, resolves its controller from the
 * application's container and wraps its Data in the matching adapter. The two sets share no state
 * and differ only in their model, manager and controller types.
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
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DuckBroilerMoveInEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return DuckBroilerMoveInEditFragment.NewInstance(id);
        }
    }
    /// <summary>
    /// Same as the duck activity, but builds the turkey fragment.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerMoveInEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerMoveInEditFragment.NewInstance(id);
        }
    }
    /// <summary>
    /// Adds no members; it fixes the generic model type so GetAdapter can return it.
    /// </summary>
    internal class DuckBroilerMoveInEditAdapter : BaseMoveInEditAdapter<DuckBroilerMoveIn>
    {
        public DuckBroilerMoveInEditAdapter(ModelData<DuckBroilerMoveIn> datas) : base(datas)
        {
        }
    }
    internal class TurkeyBroilerMoveInEditAdapter : BaseMoveInEditAdapter<TurkeyBroilerMoveIn>
    {
        public TurkeyBroilerMoveInEditAdapter(ModelData<TurkeyBroilerMoveIn> datas) : base(datas)
        {
        }
    }
    internal class DuckBroilerMoveInEditFragment : BaseMoveInEditFragment<DuckBroilerMoveIn, DuckBroilerMoveInManager>
    {
        public static DuckBroilerMoveInEditFragment NewInstance(string id)
        {
            DuckBroilerMoveInEditFragment fragment = new DuckBroilerMoveInEditFragment();
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveInController<DuckBroilerMoveIn, DuckBroilerMoveInManager> GetController()
        {
            // The container is asked for the concrete duck controller, which the override returns
            // as the base controller type.
            return AppState.Instance.Container.GetInstance<DuckBroilerMoveInController>();
        }

        public override BaseMoveInEditAdapter<DuckBroilerMoveIn> GetAdapter()
        {
            // Each call builds a new adapter over the fragment's current Data.
            return new DuckBroilerMoveInEditAdapter(Data);
        }
    }//end class
    /// <summary>
    /// Mirrors the duck fragment with the turkey model, manager and controller types.
    /// </summary>
    internal class TurkeyBroilerMoveInEditFragment : BaseMoveInEditFragment<TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager>
    {
        public static TurkeyBroilerMoveInEditFragment NewInstance(string id)
        {
            TurkeyBroilerMoveInEditFragment fragment = new TurkeyBroilerMoveInEditFragment();
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveInController<TurkeyBroilerMoveIn, TurkeyBroilerMoveInManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerMoveInController>();
        }

        public override BaseMoveInEditAdapter<TurkeyBroilerMoveIn> GetAdapter()
        {
            return new TurkeyBroilerMoveInEditAdapter(Data);
        }
    }//end class
}//end namespace
