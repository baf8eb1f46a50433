/*
 * Hosts the farm details screen by loading a single-pane layout and placing a FarmDetailsFragment
 * into its fragment container on first creation. The container id comes from ContainerResourceId,
 * which the base activity reads when InitializeFragment places the fragment, so both must point at
 * the same view.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Setup.Farms;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using Firebase.Messaging;
using MOB.Common.Data;
using MOB.Common.Error;
using SimpleInjector;
using System.Runtime.CompilerServices;
using Android.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Farms
{
	[Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", WindowSoftInputMode = Android.Views.SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
	public class FarmDetailsActivity : BaseFragmentActivity
	{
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

			SetContentView(Resource.Layout.activity_actionbar_view);
			
			// Fragments are only added when the inflated layout actually has the container view.
			if (FindViewById(ContainerResourceId) != null)
            {
					// When recreated from saved state, no new fragment is built, so a second
					// details fragment is not created on top of whatever the saved state brings
					// back.
					if(savedInstanceState != null){
						return;
					}
				FarmDetailsFragment detailsFragment = FarmDetailsFragment.NewInstance();
            	InitializeFragment(detailsFragment);
			}
        }
	}
}
