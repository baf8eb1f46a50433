/*
 * Shows the feed consumption records for one batch day in a list, loads them from a controller
 * each time the fragment resumes, and opens an edit activity when a record row is tapped.
 * Subclasses choose the controller, the adapter and the edit activity. The base reads production
 * data and batch day from the arguments built by CreateArgument or from saved state, and keeps
 * scroll offsets, the loading flag and the list data across re-creation. The IsLoading and Data
 * setters push changes to the progress bar, the adapter and the no-data label on the UI thread,
 * but only while the fragment is resumed.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MOB.Common.Data;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Record
{
	abstract class BaseFeedConsumptionRecordFragment : ActionBarFragment
	{
		#region "Constructor"
		protected BaseFeedConsumptionRecordFragment()
		{
			//Empty Constructor
		}
		#endregion
        #region "UI Controls/Attributes"
        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
		MILEZO.MOB.UI.Widget.TextView mNoDataTextView;
        #endregion
        //this has become a hack! duz want to change the whole implem "also and ONLY for now!"
        int mBatchDay;
		protected ProductionData mProdData;
		#region "Local Variable"
		BaseFeedConsumptionRecordAdapter mAdapter;
		IDailyInputListController mController;
		#endregion

		#region "Properties"
		public abstract IDailyInputListController GetController();
		public override string ActionBarTitle
		{
			get
			{
				if (mController == null)
				{
					return string.Empty;
				}
				// The title depends on the batch day, and stays empty until OnCreate has fetched
				// the controller.
				return mController.GetTitle(mBatchDay);
			}
		}

		public abstract BaseFeedConsumptionRecordAdapter GetAdapter();
		public abstract Intent GetEditRecordIntent();

		bool mIsLoading;
		public bool IsLoading
		{
			get
			{
				return mIsLoading;
			}
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		List<DailyInputRecordData> mData;
		public List<DailyInputRecordData> Data
		{
			get { return mData; }
			set
			{
				// Compares references only, so assigning the same list again triggers no UI
				// refresh.
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}
		#endregion

		void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
					
				}
			});
		}

		void UpdateUiData()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					if (mAdapter != null)
					{
						mAdapter.Datas = mData;
					}
					// The no-data label shows for a null or empty list, e.g. when zero records
					// come back.
					mNoDataTextView.Visibility = mData != null && mData.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
				}
			});
		}


		#region "Creations"
		public static Bundle CreateArgument(ProductionData prodData, int batchDay)
		{
			Bundle frag = new Bundle();
			// These keys match the ones OnCreate reads from Arguments.
			frag.PutString("mProdData", prodData.Serialize());
			frag.PutInt("mBatchDay", batchDay);
			return frag;
		}
        #endregion

        #region "Save State"
        /// <summary>
        /// Scroll offsets start at -1 and take the list's real offsets only when a view exists at
        /// save time.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
			outState.PutInt("mBatchDay", mBatchDay);
			outState.PutBoolean("IsLoading", IsLoading);
			outState.PutString("mProdData", mProdData.Serialize());
            outState.PutString("Data", Data.Serialize());
        }
        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
			mController = GetController();
			if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
				mBatchDay = savedInstanceState.GetInt("mBatchDay");
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
				// On restore the saved list is reused instead of starting empty; OnResume still
				// reloads it from the controller.
				Data = savedInstanceState.GetString("Data").Deserialize<List<DailyInputRecordData>>();
				mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
			}
            else
            {
				mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
				// Starts with an empty list, so GetAdapter, which subclasses build from Data, gets
				// a list before the first load.
				Data = new List<DailyInputRecordData>();
				mBatchDay = Arguments.GetInt("mBatchDay");
			}
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View fragView = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null);
            mProgressBar = fragView.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_records_progressbar);
			mRecyclerView = fragView.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_records_recyclerview);
			mNoDataTextView = fragView.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_nodata);
			mNoDataTextView.Text = MILEZO.MOB.Core.Resources.Strings.No_Data_Available;
			mAdapter = GetAdapter();
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			// Shifts the rows by the offsets saved earlier, which are -1 when nothing was saved.
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
			return fragView;
		}

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

		public override async void OnResume()
		{
			base.OnResume();
			// The handler is added here and removed in OnPause, so each resume adds exactly one
			// handler.
			mAdapter.ItemRowClicked += HandleOnRowClicked;
			IsLoading = true;
			var serviceOutput = await mController.GetListData(mProdData, mBatchDay);
			HandleGetData(serviceOutput);
			IsLoading = false;
			// Refreshes the views even when the result left Data or IsLoading unchanged, which
			// means the setters alone did not update them.
			UpdateUiData();
			UpdateUiLoading();
		}

		public override void OnPause()
		{
			base.OnPause();
			// Asks the controller to cancel pending requests, including the load started in
			// OnResume.
			mController.CancelAllRequests();
			mAdapter.ItemRowClicked -= HandleOnRowClicked;
		}
		
		void HandleOnRowClicked(int position)
		{
			// The holder reports NoPosition when its row has no current adapter position, such as
			// during a layout change, and such taps are dropped.
			if (position == RecyclerView.NoPosition)
			{
				return;
			}
			string id = Data[position].DailyInputID;
			Intent editIntent = GetEditRecordIntent();
			// Passes the three values under the keys BaseFeedConsumptionEditActivity reads in
			// OnCreate.
			editIntent.PutExtra(Edit.BaseFeedConsumptionEditActivity.BUNDLE_ID, id);
			//ahh! to hell with this "hack"!
			editIntent.PutExtra(Edit.BaseFeedConsumptionEditActivity.BUNDLE_BATCH_DAY, mBatchDay);
			editIntent.PutExtra(Edit.BaseFeedConsumptionEditActivity.BUNDLE_PRODUCTION_DATA, mProdData.Serialize());
			Context.StartActivity(editIntent);
		}

		void HandleGetData(MilezoEventArgs<List<DailyInputRecordData>> e)
		{
			switch (e.State)
			{
				// A cancelled load leaves the current data in place; an error shows an alert and
				// also keeps the old data.
				case ResultState.Cancelled:
					break;
				case ResultState.Error:
					CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
					break;
				case ResultState.Success:
					Data = e.Data;
					break;
			}
		}
    }
}
