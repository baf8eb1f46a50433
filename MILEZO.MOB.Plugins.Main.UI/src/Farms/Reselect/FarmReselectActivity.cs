/*
 * Shows the farm reselection screen: OnCreate turns off SupportReselectFarm, sets the action-bar
 * layout and, on a fresh start only, puts a new FarmReselectFragment into the fragment_container
 * view through InitializeFragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Reselect
{
    [Activity(Label = "@string/app_name",
    Theme = "@style/ApplicationTheme",
    ScreenOrientation = ScreenOrientation.Portrait,
    WindowSoftInputMode = SoftInput.AdjustResize,
    Permission = "com.lanvotia.bfn.fusion.poultry.permissions.PERMISSION")]
    [IntentFilter(new string[] { "MILEZO.MOB.Plugins.Main.UI.Farms.Reselect.FarmReselectActivity" }, Categories = new string[] { "android.intent.category.DEFAULT" })]
    public class FarmReselectActivity : BaseFragmentActivity
    {
        #region Properties - Protected Overrides

        protected override int ContainerResourceId => Resource.Id.fragment_container;
        #endregion

        #region Methods - Protected Overriedes - Lifecycle

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportReselectFarm = false;
            SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is added only when the inflated layout actually contains the container
            // view.
            if (FindViewById(ContainerResourceId) != null)
            {
                // On re-creation, such as after a rotation, the fragment manager restores the
                // existing fragment, so returning here keeps a second copy from being stacked on
                // top of it.
                if (savedInstanceState != null)
                {
                    return;
                }

                var frag = FarmReselectFragment.NewInstance();
                InitializeFragment(frag, null, true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion
    }
}
