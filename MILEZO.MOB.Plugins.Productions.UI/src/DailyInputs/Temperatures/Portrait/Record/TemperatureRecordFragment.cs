/*
 * Lists the temperature daily-input records for one batch day and opens the edit activity for a
 * tapped record. Production data and batch day come from Arguments on first creation and from
 * saved state afterwards. Each OnResume reloads the list through TemperatureDetailController and
 * pushes it to the adapter, and OnPause cancels pending requests. The IsLoading and Data setters
 * react only to changed values and post their UI updates to the UI thread, where the updates apply
 * only while the fragment is resumed.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Record
{
	public class TemperatureRecordFragment : ActionBarFragment
	{
		MILEZOProgressBar mProgressBar;
		RecyclerView mRecyclerView;
		TextView mNoDataTextView;

		int mBatchDay;
		ProductionData mProdData;

		TemperatureRecordAdapter mAdapter;
		TemperatureDetailController mController;

		/// <summary>
		/// Both offsets stay -1 until a saved state supplies values read from the RecyclerView.
		/// </summary>
		int mScrollX = -1;
		int mScrollY = -1;

		bool mIsLoading;
		public bool IsLoading
		{
			get { return mIsLoading; }
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		void UpdateUiLoading()
		{
			this.RunOnUiThread(() =>
			{
				// Updates that arrive while the fragment is not resumed are dropped. The explicit
				// refresh at the end of OnResume catches them up.
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
				}
			});
		}
		List<DailyInputRecordData> mData;
		public List<DailyInputRecordData> Data
		{
			get { return mData; }
			set
			{
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}

		void UpdateUiData()
		{
			this.RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (mAdapter != null)
					{
						mAdapter.Datas = mData;
					}

					// The empty-data message shows for both a null list and an empty one.
					mNoDataTextView.Visibility = (mData != null && mData.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
				}
			});
		}
		public static TemperatureRecordFragment NewInstance(ProductionData prodData, int batchDay)
		{
			var temperatureRecordFragment = new TemperatureRecordFragment();
			var args = new Bundle();
			args.PutString("mProdData", prodData.Serialize());
			args.PutInt("mBatchDay", batchDay);
			temperatureRecordFragment.Arguments = args;
			return temperatureRecordFragment;
		}
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// If the view was never created, the previously known offsets are saved unchanged.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);

			outState.PutString("mProdData", mProdData.Serialize());
			outState.PutInt("mBatchDay", mBatchDay);
			outState.PutBoolean("IsLoading", IsLoading);
			outState.PutString("Data", Data.Serialize());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = AppState.Instance.Container.GetInstance<TemperatureDetailController>();
			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");

				mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
				mBatchDay = savedInstanceState.GetInt("mBatchDay");
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
				Data = savedInstanceState.GetString("Data").Deserialize<List<DailyInputRecordData>>();
			}
			else
			{
				mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
				// Starts with an empty list so Data already holds a list before the first load
				// finishes.
				Data = new List<DailyInputRecordData>();
				mBatchDay = Arguments.GetInt("mBatchDay");
			}
			ActionBarTitle = mController.GetTitle(mBatchDay);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_records_progressbar);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_records_recyclerview);
			mNoDataTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_nodata);
			mNoDataTextView.Text = Strings.No_Data_Available;

			mAdapter = new TemperatureRecordAdapter(mData);
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			// Applies the saved scroll offsets to the child views of the newly created list.
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override async void OnResume()
		{
			base.OnResume();
			// Subscribing here and unsubscribing in OnPause keeps exactly one handler attached
			// across resume cycles.
			mAdapter.ItemRowClicked += HandleOnRowClicked;
			IsLoading = true;
			MilezoEventArgs<List<DailyInputRecordData>> getListDataEArgs = await mController.GetListData(mProdData, mBatchDay);
			// HandleGetData changes Data only on success, so a cancelled or failed load keeps the
			// rows already shown.
			HandleGetData(getListDataEArgs);
			IsLoading = false;
			// Both updates run again here because the setters skip unchanged values, and their
			// posted updates may have been dropped while the fragment was not resumed.
			UpdateUiData();
			UpdateUiLoading();
		}

		public override void OnPause()
		{
			base.OnPause();
			// Stops any load still in progress from OnResume.
			mController.CancelAllRequests();
			mAdapter.ItemRowClicked -= HandleOnRowClicked;
		}

		void HandleOnRowClicked(int position)
		{
			// The holder reports NoPosition when its row is gone or not yet laid out, and indexing
			// Data with that value would fail.
			if (position == RecyclerView.NoPosition)
			{
				return;
			}
			string id = Data[position].DailyInputID;

			var intent = new Android.Content.Intent(Context, typeof(TemperatureEditActivity));
			// Uses the activity's own key constants so these extras match what
			// TemperatureEditActivity reads in OnCreate.
			intent.PutExtra(TemperatureEditActivity.BUNDLE_ID, id);
			intent.PutExtra(TemperatureEditActivity.BUNDLE_BATCH_DAY, mBatchDay);
			intent.PutExtra(TemperatureEditActivity.BUNDLE_PRODUCTION_DATA, mProdData.Serialize());
			Context.StartActivity(intent);
		}

		void HandleGetData(MilezoEventArgs<List<DailyInputRecordData>> e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					Data = e.Data;
					break;
				case ResultState.Cancelled:
					break;
				case ResultState.Error:
					CreateAndShowAlert(
						Strings.App_Error_Title,
						e.ErrData.Message,
						Strings.App_OK);
					break;
			}
		}
	}
}
