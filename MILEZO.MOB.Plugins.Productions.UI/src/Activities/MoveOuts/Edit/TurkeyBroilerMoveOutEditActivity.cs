/*
 * Plugs turkey broiler move-outs into the shared edit screen. The activity hands its record id to
 * a new turkey broiler edit fragment, and the adapter binds TurkeyBroilerMoveOut data through the
 * base move-out edit adapter without adding behavior.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit
{
    /// <summary>
    /// Registers the activity with Android under the app name and theme, and locks it to portrait.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]
    public class TurkeyBroilerMoveOutEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerMoveOutEditFragment.NewInstance(id);
        }
    }

	/// <summary>
	/// Fixes the generic edit adapter to TurkeyBroilerMoveOut; it adds nothing to the base class.
	/// </summary>
	internal class TurkeyBroilerMoveOutEditAdapter : BaseMoveOutEditAdapter<TurkeyBroilerMoveOut>
    {
		public TurkeyBroilerMoveOutEditAdapter (ModelData<TurkeyBroilerMoveOut> datas) : base(datas)
		{
		}
	}

}
