/*
 * Hosts a portrait-only screen that edits one record. On first creation it reads the record id,
 * the serialized ProductionData and the batch day from the launching Intent. It builds a
 * HumidityEditFragment from these values and places it in the fragment container. The same three
 * values are written to the saved-state bundle and read back when the activity is recreated, and
 * in that case no new fragment is built.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Edit
{
	[Activity(Label = "@string/app_name", 
		Theme = "@style/ApplicationTheme", 
		ScreenOrientation = ScreenOrientation.Portrait)]
	public class HumidityEditActivity : BaseFragmentActivity
	{
		/// <summary>
		/// Intent extra keys; HumidityRecordFragment fills these when it starts this activity from
		/// a tapped row.
		/// </summary>
		public static readonly string BUNDLE_ID = "humidityid";
		public static readonly string BUNDLE_PRODDATA = "prodData";
		public static readonly string BUNDLE_BATCH_DAY = "batchday";
		
		private string mId;
		private ProductionData mProdData;
		private int mBatchDay;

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

			outState.PutString(nameof(mId), mId);
			outState.PutString(nameof(mProdData), mProdData.Serialize());
			outState.PutInt(nameof(mBatchDay), mBatchDay);
		}
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_actionbar_view);

			// Fields are restored and a fragment is added only when the layout contains the
			// container view; otherwise the fields stay unset.
			if (FindViewById(ContainerResourceId) != null)
			{
				if (savedInstanceState != null)
				{
					mId = savedInstanceState.GetString(nameof(mId));
					mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
					mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));
				}
				else
				{
					mId = Intent.GetStringExtra(BUNDLE_ID);
					mProdData = Intent.GetStringExtra(BUNDLE_PRODDATA).Deserialize<ProductionData>();
					// A missing batch-day extra reads as 0.
					mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);

					HumidityEditFragment fragment = HumidityEditFragment.NewInstance(mId, mProdData, mBatchDay);
					InitializeFragment(fragment);
				}
			}
		}
	}
}
