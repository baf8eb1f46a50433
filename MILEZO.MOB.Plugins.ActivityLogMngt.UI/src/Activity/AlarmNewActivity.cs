using Android.App;
using Android.Content.PM;
using MILEZO.MOB.UI;
using Android.OS;
using Android;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    
    /// <summary>
    /// Portrait-only host for the fragment that starts a new alarm for the farm given in the
    /// intent.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name")]
	public class AlarmNewActivity : BaseFragmentActivity
	{
		public static readonly string BUNDLE_FARM_ID = "farmid";

		#region Fields

		private string mFarmId;
		#endregion

		#region BaseActivity Overrides

		protected override int ContainerResourceId => Resource.Id.fragment_container;

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Save UI state changes to the savedInstanceState.
			// This bundle will be passed to onCreate if the process is
			// killed and restarted.
			outState.PutString("mFarmId", mFarmId);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Set view
			SetContentView(Resource.Layout.activity_actionbar_view);

			// Only sets up a fragment when the layout has the container.
			if (FindViewById(ContainerResourceId) != null)
			{
				// However, if we're being restored from a previous state, then we don't need to do anything and
				// should return or else we could end up with overlapping fragments.
				if (savedInstanceState != null)
				{
					// On restore the fragment manager re-creates the fragment itself; adding
					// another would stack two copies.
					mFarmId = savedInstanceState.GetString("mFarmId");

					return;
				}

				// Get farmid.
				mFarmId = Intent.GetStringExtra(BUNDLE_FARM_ID);

				var fragment = AlarmNewFragment.NewInstance(mFarmId);

				// Add the fragment to the 'fragment_container' FrameLayout.
				InitializeFragment(fragment);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
        #endregion
    }
}
