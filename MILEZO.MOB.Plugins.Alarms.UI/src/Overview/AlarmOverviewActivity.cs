/*
 * Hosts the alarm overview list and answers a row selection by opening the detail screen for that
 * alarm id. The reload flag from the starting intent reaches the fragment only on first creation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Plugins.Alarms.UI.Details;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Alarms.UI.Overview
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AlarmOverviewActivity : BaseFragmentActivity, AlarmOverviewFragment.IAlarmOverviewListener
    {
        /// <summary>
        /// Bundle flag: fetch the alarms from the server before showing them.
        /// </summary>
        public static readonly string BUNDLE_NEED_RELOAD = "needreload";

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null && savedInstanceState == null)
            {
                // A missing extra means no server reload.
                var fragment = AlarmOverviewFragment.NewInstance(Intent.GetBooleanExtra(BUNDLE_NEED_RELOAD, false));
                InitializeFragment(fragment, "AlarmOverview", false);
            }
        }

        /// <summary>
        /// Called by the fragment through its listener interface when a row is tapped.
        /// </summary>
        public void AlarmSelected(string alarmId)
        {
            var intent = new Android.Content.Intent(this, typeof(AlarmDetailActivity));
            intent.PutExtra(AlarmDetailActivity.BUNDLE_ID, alarmId);
            StartActivity(intent);
        }
    }
}
