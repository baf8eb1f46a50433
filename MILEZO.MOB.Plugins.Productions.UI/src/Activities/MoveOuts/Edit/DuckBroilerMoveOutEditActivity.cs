/*
 * Plugs duck broiler move-outs into the shared edit screen. The activity hands its record id to a
 * new duck broiler edit fragment, and the adapter fixes the base move-out edit adapter to
 * DuckBroilerMoveOut without adding behavior.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    /// <summary>
    /// Registers the activity with Android under the app name and theme, and keeps it in portrait
    /// orientation.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]
    public class DuckBroilerMoveOutEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return DuckBroilerMoveOutEditFragment.NewInstance(id);
        }
    }

	/// <summary>
	/// Only closes the generic edit adapter over DuckBroilerMoveOut; all behavior comes from the
	/// base class.
	/// </summary>
	internal class DuckBroilerMoveOutEditAdapter : BaseMoveOutEditAdapter<DuckBroilerMoveOut>
    {
		public DuckBroilerMoveOutEditAdapter (ModelData<DuckBroilerMoveOut> datas) : base(datas)
		{
		}
	}

}
