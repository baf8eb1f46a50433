/*
 * Hosts the assessment question screen as a portrait activity. The fragment container is shown in
 * the actionbar layout, and on first creation an AssessmentQuestionFragment is built from the
 * intent extras and placed in it.
 */
using Android.Content;
using Android.OS;
using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Assessments.UI.Questions
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AssessmentQuestionActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra keys that the caller must set. Missing string extras arrive as null, the
        /// two integers default to 0 and the flag to false.
        /// </summary>
        public static readonly string BUNDLE_ASSESSMENT_ID = "assessment_id";
        public static readonly string BUNDLE_ANSWER_GROUP_ID = "answer_group_id";
        public static readonly string BUNDLE_ANSWER_INDEX = "answer_index";
        public static readonly string BUNDLE_CURRENT_PAGE = "current_page";
        public static readonly string BUNDLE_IS_ONLY_ONE_SAMPLE = "is_only_one_sample";



        /// <summary>
        /// Used both to check that the layout has a container and, through the base class, as the
        /// place the fragment goes.
        /// </summary>
        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);
            // Without a container in the inflated layout, no fragment is created.
            if (FindViewById(ContainerResourceId) != null)
            {
                // On recreation Android's fragment manager restores the fragments it already had,
                // so adding a new one here would stack a duplicate.
                if (savedInstanceState != null)
                {
                    return;
                }
                string assessmentId = Intent.GetStringExtra(BUNDLE_ASSESSMENT_ID);
                string questionGroupId = Intent.GetStringExtra(BUNDLE_ANSWER_GROUP_ID);
                int answerIndex = Intent.GetIntExtra(BUNDLE_ANSWER_INDEX, 0);
                int currentPage = Intent.GetIntExtra(BUNDLE_CURRENT_PAGE, 0);
                bool isOnlyOneSample = Intent.GetBooleanExtra(BUNDLE_IS_ONLY_ONE_SAMPLE, false);

                // All five extras are passed through unchanged to the fragment factory.
                AssessmentQuestionFragment firstFragment = AssessmentQuestionFragment.NewInstance(assessmentId,
                                                                                                   questionGroupId,
                                                                                                   answerIndex,
                                                                                                   currentPage,
                                                                                                   isOnlyOneSample);
                InitializeFragment(firstFragment, null, true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

    }
}
