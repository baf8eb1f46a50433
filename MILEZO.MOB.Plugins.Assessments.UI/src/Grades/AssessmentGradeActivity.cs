/*
 * Hosts the assessment grade screen in a portrait activity: it sets a layout with a fragment
 * container and, on first creation only, builds an AssessmentGradeFragment from the assessment id
 * passed in the launching intent.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name",
         ScreenOrientation = ScreenOrientation.Portrait)]
    public class AssessmentGradeActivity : BaseFragmentActivity
    {
        public const string BUNDLE_ASSESSMENT_ID = "assessment_id";

        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // On recreation the framework restores the fragment that was already added, so
                    // adding a new one here would put a second copy on screen.
                    return;
                }

                string assessmentId = Intent.GetStringExtra(BUNDLE_ASSESSMENT_ID);
                var fragment = AssessmentGradeFragment.NewInstance(assessmentId);

                InitializeFragment(fragment);
            }
        }
    }
}
