/*
 * Hosts the power failure editing screen in portrait. It inflates a layout with a fragment
 * container and, on first creation, builds a PowerFailureEditFragment for the id passed in the
 * intent, keeping that id across saved states.
 */
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI;


using MILEZO.MOB.Data;
using MILEZO.MOB.Core;
namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    /// <summary> Farm Activity Power Failure Edit Activity. </summary>
    [Android.App.Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PowerFailureEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key that callers use to pass the id of the power failure to edit.
        /// </summary>
        public static readonly string BUNDLE_FARMLOG_ID = "powerfailureid";

        private string mId;

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up if the layout lacks the fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // On restore only the id is read back, and no new fragment is created here.
                    mId = savedInstanceState.GetString("mId");
                }
                else
                {
                    mId = Intent.GetStringExtra(BUNDLE_FARMLOG_ID);
                    var fragment = PowerFailureEditFragment.NewInstance(mId);
                    InitializeFragment(fragment);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
