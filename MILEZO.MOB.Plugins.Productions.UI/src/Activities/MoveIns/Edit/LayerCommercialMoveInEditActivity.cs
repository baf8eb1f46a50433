/*
 * Connects layer commercial move-ins to the shared edit screen. A portrait activity builds the
 * fragment from a record id, and the fragment keeps that id in its Arguments, takes its controller
 * from the application's container and shows its Data through a layer commercial adapter.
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
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LayerCommercialMoveInEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return LayerCommercialMoveInEditFragment.NewInstance(id);
        }
    }//end class
    /// <summary>
    /// Adds no members, so all of its behaviour is inherited from the base edit adapter.
    /// </summary>
    internal class LayerCommercialMoveInEditAdapter : BaseMoveInEditAdapter<LayerCommercialMoveIn>
    {
        public LayerCommercialMoveInEditAdapter(ModelData<LayerCommercialMoveIn> datas) : base(datas)
        {
        }
    }
    internal class LayerCommercialMoveInEditFragment : BaseMoveInEditFragment<LayerCommercialMoveIn, LayerCommercialMoveInManager>
    {
        public static LayerCommercialMoveInEditFragment NewInstance(string id)
        {
            LayerCommercialMoveInEditFragment fragment = new LayerCommercialMoveInEditFragment();
            fragment.Arguments = CreateArgument(id);
            return fragment;
        }

        public override BaseMoveInController<LayerCommercialMoveIn, LayerCommercialMoveInManager> GetController()
        {
            // The returned controller is the concrete layer commercial one, typed as the base
            // controller.
            return AppState.Instance.Container.GetInstance<LayerCommercialMoveInController>();
        }

        public override BaseMoveInEditAdapter<LayerCommercialMoveIn> GetAdapter()
        {
            return new LayerCommercialMoveInEditAdapter(Data);
        }
    }//end class
}//end namespace
