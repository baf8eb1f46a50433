/*
 * Hosts the bird list screen for one assessment in a portrait activity. On a fresh start it reads
 * the assessment id string from the launching intent and hands it to a new BirdListFragment, which
 * the base class's InitializeFragment places in the fragment container. On restore it adds
 * nothing.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Assessments.UI.BirdList
{
    [Activity(Label = "@string/app_name",
              Theme = "@style/ApplicationTheme",
              ScreenOrientation = ScreenOrientation.Portrait)]
    public class BirdListActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key the caller must use for the assessment id; if the extra is absent,
        /// GetStringExtra yields null and that null goes to NewInstance.
        /// </summary>
        public static readonly string BUNDLE_ASSESSMENT_ID = "id";

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before FindViewById below; a layout without the container
            // view means no fragment is added at all.
            this.SetContentView(Resource.Layout.activity_actionbar_view);

            // Add fragment.
            if (this.FindViewById(this.ContainerResourceId) != null)
            {
                // However, if we're being restored from a previous state,
                // then we don't need to do anything and should return or else
                // we could end up with overlapping fragments.
                if (savedInstanceState != null)
                {
                    return;
                }

                string assessmentId = this.Intent.GetStringExtra(BUNDLE_ASSESSMENT_ID);

                BirdListFragment fragment = BirdListFragment.NewInstance(assessmentId);
                this.InitializeFragment(fragment, null, true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
