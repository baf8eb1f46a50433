/*
 * Shows a vertical list of daily input records for one ProductionData and batch day, loaded
 * through HumidityDetailController each time the fragment resumes. On a fresh start the production
 * data and batch day come from the NewInstance arguments. On recreation they come from the
 * saved-state bundle, together with the scroll offsets, the loading flag and the list. The
 * IsLoading and Data setters push changes to the progress bar, adapter and empty-state text on the
 * UI thread, but only while resumed, so OnResume repeats those updates after loading. Tapping a
 * row that has a DailyInputID opens HumidityEditActivity, and OnPause cancels pending controller
 * requests and unhooks the row handler.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;

using MILEZO.MOB.Core;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Edit;


using Android.Support.V7.Widget;

using MILEZO.MOB.Data.Productions;
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Record
{
	internal class HumidityRecordFragment : ActionBarFragment
	{
		#region Controls

		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;
		private MILEZO.MOB.UI.Widget.TextView mNoDataTextView;

		#endregion

		#region Variables


		private HumidityRecordAdapter mAdapter;
		private HumidityDetailController mController;

        private ProductionData mProdData;
		private int mBatchDay;

		/// <summary>
		/// -1 means no offset has been captured yet; OnSaveInstanceState replaces it with the
		/// RecyclerView's offset whenever a view exists.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;

		private bool mIsLoading;
		private List<DailyInputRecordData> mData;
		#endregion

        #region Public Properties

        public override string ActionBarTitle
		{
			get
			{
				// The title can be read before OnCreate has fetched the controller; an empty title
				// is returned in that case.
				if(mController == null)
				{
					return string.Empty;
				}
				return mController.GetTitle(mBatchDay);
			}
		}

		public bool IsLoading
		{
			get => mIsLoading;
			set
			{
				// Equal values are ignored, so setting the same flag twice causes no extra UI
				// refresh.
				if(mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		public List<DailyInputRecordData> Data {
			get => mData;
			set
			{
				// The comparison is by reference: assigning the same list object again does not
				// refresh the UI, even if its contents have changed.
				if(mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			} 
		}

		#endregion

		#region Events

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// The setters already run in OnCreate, before OnCreateView has found the views,
				// and IsResumed is false there, so this check keeps the view fields from being
				// used too early.
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}

		private void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (mAdapter != null)
					{
						mAdapter.Datas = mData;
					}
					// The empty-state text shows for a null or empty list: 0 items shows it, 3
					// items hide it.
					mNoDataTextView.Visibility = mData != null && mData.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
				}
			});
		}

		#endregion

		#region View Creation

		/// <summary>
		/// The argument keys are the field names, and OnCreate reads them back with the same nameof
		/// keys.
		/// </summary>
		public static HumidityRecordFragment NewInstance(ProductionData prodData, int batchDay)
		{
			HumidityRecordFragment fragment = new HumidityRecordFragment();
			Bundle bundle = new Bundle();
			bundle.PutString(nameof(mProdData), prodData.Serialize());
			bundle.PutInt(nameof(mBatchDay), batchDay);
			fragment.Arguments = bundle;

			return fragment;
		}
		#endregion

		#region Overriden Functions

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// Offsets are measured only while a view exists; otherwise the last captured values,
			// or -1, are saved.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString(nameof(mProdData), mProdData.Serialize());
            outState.PutInt(nameof(mBatchDay), mBatchDay);
            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutString(nameof(Data), Data.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			//get our controller instance
			mController = AppState.Instance.Container.GetInstance<HumidityDetailController>();

			// A saved bundle takes priority over Arguments; without one, the list starts empty and
			// the inputs come from NewInstance.
			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
				mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));
				// Restoring through the setters calls the UI update methods, which do nothing yet
				// because the fragment is not resumed.
				IsLoading = savedInstanceState.GetBoolean(nameof(IsLoading));
				Data = savedInstanceState.GetString(nameof(Data)).Deserialize<List<DailyInputRecordData>>();
			}
			else
			{
				//activity/intent variables
				Data = new List<DailyInputRecordData>();
				mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();
				mBatchDay = Arguments.GetInt(nameof(mBatchDay));
			}

		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_records_progressbar);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_records_recyclerview);
			mNoDataTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_nodata);
			mNoDataTextView.Text = MILEZO.MOB.Core.Resources.Strings.No_Data_Available;

			// The adapter starts with whatever list exists when the view is created; later lists
			// reach it when UpdateUiData sets Datas.
			mAdapter = new HumidityRecordAdapter(mData);
			mRecyclerView.SetAdapter(mAdapter);

			LinearLayoutManager lm =
				new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);

			mRecyclerView.SetLayoutManager(lm);
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(
				new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			return view;
		}

		public override async void OnResume()
		{
			base.OnResume();

			// The row handler is attached here and detached in OnPause, so taps are handled only
			// while the fragment is resumed.
			mAdapter.ItemRowClicked += HandleOnRowClicked;

			// Loading starts on every resume, so returning from HumidityEditActivity reloads the
			// list.
			IsLoading = true;

			MilezoEventArgs<List<DailyInputRecordData>> result;
			result = await mController.GetListData(mProdData, mBatchDay);

			HandleGetData(result);

			IsLoading = false;
			// Refreshes explicitly after loading, because the setters skip unchanged values and
			// skip UI work while not resumed; this makes the views show the final list and flag.
			UpdateUiData();
			UpdateUiLoading();
		}

		public override void OnPause()
		{
			base.OnPause();

			mController.CancelAllRequests();

			mAdapter.ItemRowClicked -= HandleOnRowClicked;
		}

		#endregion

		#region Overrides
		private void HandleOnRowClicked(int position)
		{
			// NoPosition means the row is no longer bound to an adapter position, so there is
			// nothing to open.
			if (position == RecyclerView.NoPosition)
			{
				return;
			}
			string dailyInputId = Data[position].DailyInputID;
			// Rows without a DailyInputID open nothing.
			if (!string.IsNullOrEmpty(dailyInputId))
			{
				Intent intent = new Intent(this.Context, typeof(HumidityEditActivity));
				intent.PutExtra(HumidityEditActivity.BUNDLE_ID, dailyInputId);
				intent.PutExtra(HumidityEditActivity.BUNDLE_PRODDATA, mProdData.Serialize());
				intent.PutExtra(HumidityEditActivity.BUNDLE_BATCH_DAY, mBatchDay);

				this.Context.StartActivity(intent);
			}
		}

		private void HandleGetData(MilezoEventArgs<List<DailyInputRecordData>> e)
		{
			switch (e.State)
			{
				// Only Success replaces Data; InProgress leaves the list unchanged, and Error
				// keeps the old list and shows the error message in an alert.
				case global::MOB.Common.Data.ResultState.Success:

					this.Data = e.Data;

					break;

				case global::MOB.Common.Data.ResultState.InProgress:

					break;

				case global::MOB.Common.Data.ResultState.Error:

					CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);

					break;
			}
		}

		#endregion
	}
}
