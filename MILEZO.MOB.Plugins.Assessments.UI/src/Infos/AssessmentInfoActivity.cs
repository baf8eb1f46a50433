using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Support.Design.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;
using Android.Content;
using MILEZO.MOB.Plugins.Assessments.Core.Infos;

namespace MILEZO.MOB.Plugins.Assessments.UI.Infos
{
    /// <summary>
    /// Hosts the details of one assessment, whose id comes in the intent under BUNDLE_ID.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AssessmentInfoActivity : BaseFragmentActivity
    {
        public static readonly string BUNDLE_ID = "id";

        protected override int ContainerResourceId
        {
            get
            {
                return UI.Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // We want to call through to the default implementation
            // because this will save all of our view state
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // If we're being restored from a previous state,
            // then we don't need to do anything and should return or else
            // we could end up with overlapping Fragments.
            if (FindViewById(ContainerResourceId) != null)
            {
                // After a restore the fragment manager puts the details fragment back itself;
                // adding another would stack two.
                if (savedInstanceState != null)
                    return;

                string assessmentId = Intent.GetStringExtra(BUNDLE_ID);
                var recordFragment = AssessmentInfoFragment.NewInstance(assessmentId);
                InitializeFragment(recordFragment);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
