/*
 * Hosts PowerFailureNewFragment in a portrait activity. On a fresh start it reads the farm id from
 * the intent extra and places a new fragment in the container. After recreation it only restores
 * the id and adds no fragment, and it does nothing if the layout has no container.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
      , Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
	public class PowerFailureNewActivity : MILEZO.MOB.UI.BaseFragmentActivity
	{
		/// <summary>
		/// The intent extra key that callers use to pass the farm id.
		/// </summary>
		public static readonly string BUNDLE_FARM_ID = "farmid";

		private string mFarmId;

		protected override int ContainerResourceId => Resource.Id.fragment_container;

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutString("mFarmId", mFarmId);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_actionbar_view);

			if (FindViewById(ContainerResourceId) != null)
			{
				// Returning before InitializeFragment keeps a recreated activity from adding a
				// second fragment.
				if (savedInstanceState != null)
				{
					mFarmId = savedInstanceState.GetString("mFarmId");
					return;
				}

				mFarmId = Intent.GetStringExtra(BUNDLE_FARM_ID);
				MILEZO.MOB.UI.BaseFragment fragment = PowerFailureNewFragment.NewInstance(mFarmId);

				InitializeFragment(fragment);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
