/*
 * Starts the new-cleaning screen. On first creation the silo id from the intent extra goes into a
 * CleaningNewFragment placed in the layout's fragment container. The id is kept in mSiloId across
 * recreation through the saved-state bundle. In that case no fragment is created, and the restored
 * one stays in place.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Cleaning
{
    /// <summary>
    /// Portrait-only host for the fragment that records a new cleaning for the silo id passed
    /// under BUNDLE_ID.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class CleaningNewActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Callers starting this activity put the silo id under this key, and OnCreate reads it
        /// from the intent.
        /// </summary>
        public static readonly string BUNDLE_ID = "siloid";
        private string mSiloId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // This is the same key that OnCreate uses when restoring.
            outState.PutString(nameof(mSiloId), mSiloId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Guard: nothing is set up unless the layout has the container view.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mSiloId = savedInstanceState.GetString(nameof(mSiloId));
                }
                else
                {
                    mSiloId = Intent.GetStringExtra(BUNDLE_ID);
                    CleaningNewFragment fragment = CleaningNewFragment.NewInstance(mSiloId);
                    // This happens only on a fresh launch; a null id from a missing extra is
                    // passed on to the fragment as is.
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
