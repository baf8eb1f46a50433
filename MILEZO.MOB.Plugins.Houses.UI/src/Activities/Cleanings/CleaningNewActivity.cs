/*
 * Hosts the screen for adding a cleaning to a location. The location id is read from the launching
 * intent's BUNDLE_ID extra and passed to CleaningNewFragment. On recreation, only the id is read
 * back from the saved bundle; no new fragment is created.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings
{
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/ApplicationTheme")]
	public class CleaningNewActivity : BaseFragmentActivity
	{
		public static readonly string BUNDLE_ID = "locationd";

		private string mLocationId;

		protected override int ContainerResourceId
		{
			get
			{
				return Resource.Id.fragment_container;
			}
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutString("mLocationId", mLocationId);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_actionbar_view);

			// Setup runs only when the inflated layout contains the fragment container.
			if (FindViewById(ContainerResourceId) != null)
			{
				// Create
				if (savedInstanceState != null)
				{
					// No fragment is created here, because a restored activity keeps the fragment
					// it already had.
					mLocationId = savedInstanceState.GetString("mLocationId");
				}
				else
				{
					mLocationId = Intent.GetStringExtra(BUNDLE_ID);

					BaseFragment fragment = CleaningNewFragment.NewInstance(mLocationId);

					InitializeFragment(fragment, null, true);
				}
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

	}
}
