/*
 * Hosts the portrait temperature edit screen. It reads a temperature id, a batch day and
 * serialized production data from the launching intent and passes them to a new
 * TemperatureEditFragment. It keeps the same three values across recreation through its saved
 * state.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Edit
{
	[Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class TemperatureEditActivity : BaseFragmentActivity
	{
		/// <summary>
		/// These are the intent extra keys. The record list fragment uses the same constants when
		/// it starts this activity, so changing a value here changes both sides.
		/// </summary>
		public static readonly string BUNDLE_ID = "temperatureid";
		public static readonly string BUNDLE_BATCH_DAY = "batchday";
		public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";

		protected override int ContainerResourceId => Resource.Id.fragment_container;

		string mId;
		int mBatchDay;
		ProductionData mProdData;

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// These keys differ from the intent keys and are read back only when OnCreate receives
			// a saved state.
			outState.PutString("mId", mId);
			outState.PutInt("mBatchDay", mBatchDay);
			outState.PutString("mProdData", mProdData.Serialize());
		}
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.activity_actionbar_view);
			if (FindViewById(ContainerResourceId) != null)
			{
				if (savedInstanceState != null)
				{
					mId = savedInstanceState.GetString("mId");
					mBatchDay = savedInstanceState.GetInt("mBatchDay");
					mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
				}
				else
				{
					// A missing batch-day extra yields 0.
					mId = Intent.GetStringExtra(BUNDLE_ID);
					mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
					mProdData = Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA).Deserialize<ProductionData>();

					// A fragment is created only on a fresh start; on recreation the framework
					// restores the existing fragment.
					TemperatureEditFragment fragment = TemperatureEditFragment.NewInstance(mId, mBatchDay, mProdData);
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
