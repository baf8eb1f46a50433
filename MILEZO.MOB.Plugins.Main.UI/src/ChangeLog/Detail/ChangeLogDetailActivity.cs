/*
 * Hosts the change-log detail screen. On first creation it reads the change id from the launching
 * intent and places a ChangeLogDetailFragment built with that id into the container view. The id
 * is also saved in and restored from the instance-state bundle, so after recreation the activity
 * keeps the id but builds no new fragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.ChangeLog.Detail
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChangeLogDetailActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key that callers, such as the overview list, use to pass the id of the
        /// change to show.
        /// </summary>
        public static readonly string BUNDLE_CHANGE_ID = "changeid";

        /// <summary>
        /// Bundle key used only for saving and restoring mChangeId across recreation, separate from
        /// the intent extra key.
        /// </summary>
        private const string PARAMS_CHANGE_ID = "mChangeId";

        private string mChangeId;

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString(PARAMS_CHANGE_ID, mChangeId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Check that the activity is using the layout version with
            // the fragment_container FrameLayout
            if (FindViewById(ContainerResourceId) != null)
            {
                // On recreation only the saved id is recovered, and the method returns before a
                // second fragment could be added.
                if (savedInstanceState != null)
                {
                    mChangeId = savedInstanceState.GetString(PARAMS_CHANGE_ID);
                    return;
                }

                // If the extra is absent, mChangeId is null and that null is handed to the
                // fragment.
                mChangeId = Intent.GetStringExtra(BUNDLE_CHANGE_ID);

                // Create a new Fragment to be placed in the activity layout
                var newFragment = ChangeLogDetailFragment.NewInstance(mChangeId);

                // Add the fragment to the 'fragment_container' FrameLayout
                InitializeFragment(newFragment);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
