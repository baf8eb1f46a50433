/*
 * Hosts the change-name screen: on first creation it sets the action-bar layout and places a new
 * ChangeNameFragment into the container named by ContainerResourceId, while on recreation it
 * leaves the restored fragment where it is.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeName
{
	[Activity(Label = "@string/app_name"
	, ScreenOrientation = ScreenOrientation.Portrait
	, Theme = "@style/ApplicationTheme")]
	public class ChangeNameActivity : BaseFragmentActivity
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

			SetContentView(Resource.Layout.activity_actionbar_view);

			// A fragment is added only when the inflated layout actually holds the container view.
			if (FindViewById(ContainerResourceId) != null)
			{
				// On recreation the framework restores the earlier fragment by itself, so adding a
				// new one here would stack a second copy.
				if (savedInstanceState != null)
				{
					return;
				}

				ChangeNameFragment fragment = ChangeNameFragment.NewInstance();
				InitializeFragment(fragment);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
