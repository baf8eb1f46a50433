/*
 * Hosts the cleaning drinking system edit fragment in a portrait activity. On first creation it
 * reads the record id from the launching intent and passes it to
 * CleaningDrinkingSystemEditFragment; on recreation it only restores the id from saved state.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CleaningDrinkingSystemEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key that callers use to pass the id of the record to edit.
        /// </summary>
        public static readonly string BUNDLE_HOUSELOG_ID = "cleaningdrinkingsystemid";

        private string mId = null;

		protected override int ContainerResourceId
		{
            get { return Resource.Id.fragment_container; }
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// The id is saved under its own key so that recreation can restore it without the
			// intent.
			outState.PutString("mId", mId);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Setup runs only if the inflated layout actually contains the fragment container.
            if (FindViewById(ContainerResourceId) != null)
			{
				// On recreation no new fragment is created here; only the id is read back from the
				// bundle.
				if (savedInstanceState != null)
				{
					mId = savedInstanceState.GetString("mId");
				}
				else
				{
					mId = Intent.GetStringExtra(BUNDLE_HOUSELOG_ID);
					var fragment = CleaningDrinkingSystemEditFragment.NewInstance(mId);
					InitializeFragment(fragment);
				}
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}

}
