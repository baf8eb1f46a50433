/*
 * A portrait-only activity whose GetAddFragment turns a location id into a turkey-broiler move-out
 * add fragment. Everything else comes from BaseAddActivity.
 */
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add {

    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerMoveOutAddActivity : BaseAddActivity {

        protected override BaseFragment GetAddFragment(string locationId) {
            return TurkeyBroilerMoveOutAddFragment.NewInstance(locationId);
        }
    }
}
