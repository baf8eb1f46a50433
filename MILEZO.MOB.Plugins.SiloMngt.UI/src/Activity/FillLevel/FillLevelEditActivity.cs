/*
 * Hosts the fill-level edit screen, locked to portrait. On first creation it reads the fill-level
 * id from the launching intent under BUNDLE_ID and places a FillLevelEditFragment built from it
 * into the container. On recreation it only restores the id that OnSaveInstanceState stored under
 * "mId".
 */
using Android.App;
using Android.OS;
using MILEZO.MOB.UI;

using MILEZO.MOB.Core;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
    public class FillLevelEditActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        public static readonly string BUNDLE_ID = "filllevelid";

        string mId;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mId", this.mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up unless the inflated layout actually contains the fragment
            // container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                    // Returning here keeps a second fragment from being added when the activity is
                    // recreated.
                    return;
                }

                this.mId = Intent.GetStringExtra(BUNDLE_ID);
                var fragment = FillLevelEditFragment.NewInstance(mId);
                this.InitializeFragment(fragment, null, false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
