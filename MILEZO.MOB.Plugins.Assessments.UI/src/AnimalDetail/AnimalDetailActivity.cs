/*
 * Hosts the animal detail screen. On first creation it reads the answer group, its id, the
 * assessment id, the animal index and the save-weight flag from the launching intent, and hands
 * them to a new AnimalDetailFragment placed in the fragment container.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Assessments.UI.AnimalDetail
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class AnimalDetailActivity : BaseFragmentActivity
    {
        /// <summary>
        /// These keys name both the launch extras read in OnCreate and the result extras the
        /// fragment sends back, so callers read results with the same constants.
        /// </summary>
        public static readonly string BUNDLE_ANSWER_GROUP = "answer_group";
        public static readonly string BUNDLE_ANSWER_GROUP_ID = "id";
        public static readonly string BUNDLE_ASSESSMENT_ID = "assessment_id";

        public static readonly string BUNDLE_ANIMAL_INDEX = "animal_index";
        public static readonly string BUNDLE_SAVE_WEIGHT = "save_weight";

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);
            // On recreation no new fragment is built, because the fragment restores its own fields
            // from its saved state.
            if (savedInstanceState != null)
            {
                return;
            }

            var answerGroup = Intent.GetStringExtra(BUNDLE_ANSWER_GROUP).Deserialize<AnswerGroup>();
            var animalId = Intent.GetStringExtra(BUNDLE_ANSWER_GROUP_ID);
            var assessmentId = Intent.GetStringExtra(BUNDLE_ASSESSMENT_ID);

            // Missing extras default to animal index 0 and no weight save.
            var animalIndex = Intent.GetIntExtra(BUNDLE_ANIMAL_INDEX, 0);
            var saveWeight = Intent.GetBooleanExtra(BUNDLE_SAVE_WEIGHT, false);

            var assessmentsFragment = AnimalDetailFragment.NewInstance(animalId,
                assessmentId, animalIndex, saveWeight, answerGroup);
            InitializeFragment(assessmentsFragment);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
