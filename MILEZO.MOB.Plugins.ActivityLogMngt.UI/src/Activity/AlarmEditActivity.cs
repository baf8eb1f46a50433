/*
 * Hosts the alarm editing screen: on a fresh start it reads an id from the launching intent and
 * installs an AlarmEditFragment built with it. On recreation it only reads the id back from saved
 * state.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    [Activity(Theme = "@style/ApplicationTheme"
        , Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AlarmEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key. Its string value is passed to AlarmEditFragment.NewInstance in
        /// OnCreate.
        /// </summary>
        public static readonly string BUNDLE_FARMLOG_ID = "alarmid";

        private string mId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Stored under the field's own name so OnCreate can read it back with the same key.
            outState.PutString(nameof(mId), mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Only sets up when the inflated layout contains the fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString(nameof(mId));
                }
                else
                {
                    // The fragment is created only on this fresh-start path.
                    mId = Intent.GetStringExtra(BUNDLE_FARMLOG_ID);

                    AlarmEditFragment fragment = AlarmEditFragment.NewInstance(mId);
                    InitializeFragment(fragment, null, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
