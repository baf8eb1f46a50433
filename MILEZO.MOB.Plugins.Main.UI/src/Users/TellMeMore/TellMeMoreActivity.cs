/*
 * Hosts the tell-me-more screen: a portrait activity that sets a layout containing a fragment
 * container and places a new TellMeMoreFragment in it.
 */
using Android.App;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Main.UI.Users.Profile;

namespace MILEZO.MOB.Plugins.Main.UI.Users.TellMeMore
{
	[Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
	public class TellMeMoreActivity : BaseFragmentActivity
	{
        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        protected override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
		}

        protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
            SupportReselectFarm = false;
			SetContentView(Resource.Layout.activity_actionbar_view);

			// On recreation the existing fragment is restored automatically, so a new one is added
			// only when there is no saved state.
			if (FindViewById (ContainerResourceId) != null)
			{
				if (savedInstanceState != null)
					return;

				var fragment = TellMeMoreFragment.NewInstance();
				InitializeFragment (fragment, null, false);
			}
		}
	}
}
