/*
 * Plugs commercial layer move-outs into the shared edit screen. The activity passes the record id
 * to a new commercial layer edit fragment, and the adapter binds LayerCommercialMoveOut data
 * through the base move-out edit adapter without adding behavior of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    /// <summary>
    /// Registers the activity with Android under the app name and theme, and fixes it to portrait.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]
    public class LayerCommercialMoveOutEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return LayerCommercialMoveOutEditFragment.NewInstance(id);
        }
    }

	/// <summary>
	/// Closes the generic edit adapter over LayerCommercialMoveOut; the base class does the work.
	/// </summary>
	internal class LayerCommercialMoveOutEditAdapter : BaseMoveOutEditAdapter<LayerCommercialMoveOut>
    {
		public LayerCommercialMoveOutEditAdapter (ModelData<LayerCommercialMoveOut> datas) : base(datas)
		{
		}
	}

}
