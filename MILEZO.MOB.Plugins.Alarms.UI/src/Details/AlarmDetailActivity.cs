using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Alarms.UI.Details
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AlarmDetailActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Bundle with the Id of the alarm which should be displayed.
        /// </summary>
        public static readonly string BUNDLE_ID = "id";

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // On recreation the fragment manager restores the existing fragment.
            if (FindViewById(ContainerResourceId) != null && savedInstanceState == null)
            {
                var f = AlarmDetailFragment.NewInstance(Intent.GetStringExtra(BUNDLE_ID));
                InitializeFragment(f, null, false);
            }
        }
    }
}
