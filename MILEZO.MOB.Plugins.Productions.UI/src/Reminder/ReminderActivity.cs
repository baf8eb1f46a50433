/*
 * Hosts the reminder screen for one batch day and location. On a fresh start it reads both from
 * intent extras and adds a ReminderFragment tagged "Reminder". On recreation it restores the two
 * fields and returns without adding a fragment.
 */
using System;
using MILEZO.MOB.UI;

using Android.App;
using Android.Content.PM;
using Android.OS;

namespace MILEZO.MOB.Plugins.Productions.UI.Reminder
{
    [Activity(Label = "@string/app_name",
			Theme = "@style/ApplicationTheme",
			ScreenOrientation = ScreenOrientation.Portrait)]
    public class ReminderActivity : BaseFragmentActivity
    {
        public static readonly String BUNDLE_BATCH_DAY = "batchday";
        public static readonly String BUNDLE_LOCATION_ID = "locationid";

        private int mBatchDay;
        private String mLocationId;

        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // These state keys are separate from the intent extra keys and are read back only in
            // OnCreate.
            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutString("mLocationId", mLocationId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mBatchDay = savedInstanceState.GetInt("mBatchDay");
                    mLocationId = savedInstanceState.GetString("mLocationId");

                    return;
                }

                // A missing batch-day extra yields 0.
                mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
                mLocationId = Intent.GetStringExtra(BUNDLE_LOCATION_ID);

                var _fragment = ReminderFragment.NewInstance (mBatchDay, mLocationId);

                InitializeFragment (_fragment, "Reminder", false);
            }
        }
    }
}
