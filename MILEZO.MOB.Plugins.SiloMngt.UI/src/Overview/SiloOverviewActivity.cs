/*
 * Hosts the silo overview screen in a portrait activity. On a fresh start it reads the order id
 * from the launching intent and adds a `SiloOverviewFragment` built with that id to the container.
 * After recreation it only restores the id from the saved bundle and adds no new fragment.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Overview
{
	[ActivityAttribute(
		 Theme = "@style/ApplicationTheme",
		 WindowSoftInputMode = SoftInput.AdjustResize,
		 Label = "@string/app_name",
		 ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class SiloOverviewActivity : BaseFragmentActivity
	{
		protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

		string mOrderId;
        public static readonly string BUNDLE_ORDER_ID = "orderid";

		protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

			// Stored under the same key that `OnCreate` reads back, so the id survives recreation.
			outState.PutString("mOrderId", mOrderId);
        }

		protected override void OnCreate(Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_actionbar_view);

			// Setup runs only when the inflated layout actually contains the fragment container
			// view.
			if (FindViewById(ContainerResourceId) != null)
			{
				if (savedInstanceState != null)
				{
					mOrderId = savedInstanceState.GetString("mOrderId");
				}
				else
				{
					mOrderId = Intent.GetStringExtra(BUNDLE_ORDER_ID);

					// Create the fragment and add to the container view
					SiloOverviewFragment fragment = SiloOverviewFragment.NewInstance(mOrderId);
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
