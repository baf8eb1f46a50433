using Android.App;
using Android.OS;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.EggClassifications
{
	[Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class EggClassificationSettingActivity : BaseFragmentActivity
	{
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
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Set our view from the layout resource
			SetContentView(Resource.Layout.activity_actionbar_view);

			// Only adds the fragment when the layout provides the container.
			if (FindViewById(ContainerResourceId) != null)
			{
				// But onl if we are being restored from a previous state do we return.
				if (savedInstanceState != null)
				{
					return;
				}

				// Create the relevant fragment
				var li = EggClassificationSettingFragment.NewInstance();

				// Show the fragment in the provided container...
				InitializeFragment(li, null, false);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
