/*
 * Hosts the single-screen editor for one disinfection record in a portrait activity. The record id
 * arrives as an intent extra, is handed to a new DisinfectionEditFragment, and is kept in the
 * saved-instance bundle so it outlives recreation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class DisinfectionEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key under which callers pass the disinfection id.
        /// </summary>
        public static readonly string BUNDLE_ID = "disinfectionid";
        private string mId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The id is stored under the field's own name, so the key used here must match the one
            // read back in OnCreate.
            outState.PutString(nameof(mId), mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up unless the inflated layout contains the fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                // After recreation, only the id is read back and no fragment is built here. Only a
                // fresh start creates a fragment from the intent extra.
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString(nameof(mId));
                }
                else
                {
                    mId = Intent.GetStringExtra(BUNDLE_ID);
                    DisinfectionEditFragment fragment = DisinfectionEditFragment.NewInstance(mId);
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
