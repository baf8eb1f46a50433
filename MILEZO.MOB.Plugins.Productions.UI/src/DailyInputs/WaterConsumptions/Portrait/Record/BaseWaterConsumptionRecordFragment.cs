/*
 * Base screen that lists the water-consumption records for one batch day. Subclasses supply the
 * controller, the adapter and the edit-activity intent, while this class restores state, loads
 * data and wires row taps. OnCreate takes the production data and batch day from Arguments, or
 * from the saved bundle after recreation, and OnCreateView builds the list with the subclass
 * adapter. OnResume subscribes to row clicks and awaits the controller's list; OnPause cancels
 * requests and unsubscribes. The Data and IsLoading setters push changes to the views on the UI
 * thread, but only while the fragment is resumed.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using Strings = MILEZO.MOB.Core.Resources.Strings;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record
{
	internal abstract class BaseWaterConsumptionRecordFragment : ActionBarFragment
	{
		public override string ActionBarTitle
		{
			get
			{
				// The controller is set only in OnCreate, so a title requested before then is
				// empty.
				if (mController == null)
				{
					return string.Empty;
				}

				return mController.GetTitle(mBatchDay);
			}
		}

		public bool IsLoading
		{
			get { return mIsLoading; }
			set
			{
				// Only an actual change refreshes the progress bar; OnResume also calls
				// UpdateUiLoading directly to cover changes made while the fragment was not
				// resumed.
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}

		public List<DailyInputRecordData> Data
		{
			get
			{
				return mData;
			}
			set
			{
				// This is a reference comparison, as in the adapter's Datas setter, so a different
				// list instance is needed to trigger a refresh.
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}

		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Skipped unless resumed because the views may not exist yet, as when OnCreate
				// restores state before OnCreateView runs.
				if (IsResumed)
				{
					mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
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

					// The no-data message shows for a null or empty list; for example, 0 rows
					// shows it and 3 rows hides it.
					mNoDataTextView.Visibility = mData != null && mData.Count > 0
						? ViewStates.Gone
						: ViewStates.Visible;
				}
			});
		}

		private int mScrollX = -1;
		private int mScrollY = -1;
		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;
		private TextView mNoDataTextView;
		private int mBatchDay;
		private BaseWaterConsumptionRecordAdapter mAdapter;
		private IDailyInputListController mController;
		private bool mIsLoading;
		private List<DailyInputRecordData> mData;

		/// <summary>
		/// Subclass hooks: GetController is called in OnCreate, GetAdapter in OnCreateView, and
		/// GetEditRecordIntent on each row tap.
		/// </summary>
		public abstract IDailyInputListController GetController();
		public abstract BaseWaterConsumptionRecordAdapter GetAdapter();
		public abstract Intent GetEditRecordIntent();

		protected ProductionData mProdData;

		/// <summary>
		/// These keys must match the ones OnCreate reads from Arguments; the production data
		/// travels as a JSON string.
		/// </summary>
		public static Bundle CreateArgument(ProductionData prodData, int batchDay)
		{
			Bundle args = new Bundle();
			args.PutString("mProdData", ObjectToJsonExtensions.Serialize(prodData));
			args.PutInt("mBatchDay", batchDay);
			return args;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// Scroll offsets are refreshed only while the list view exists; otherwise the last
			// known values, initially -1, are saved.
			if (mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
			outState.PutInt("mScrollX", mScrollX);
			outState.PutInt("mScrollY", mScrollY);
			outState.PutInt("mBatchDay", mBatchDay);
			outState.PutBoolean("IsLoading", IsLoading);
			outState.PutString("mProdData", ObjectToJsonExtensions.Serialize(mProdData));
			outState.PutString("Data", ObjectToJsonExtensions.Serialize(Data));
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			mController = GetController();

			// A saved bundle takes precedence over Arguments, so recreation keeps the loaded rows,
			// the loading flag and the batch day.
			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt("mScrollX");
				mScrollY = savedInstanceState.GetInt("mScrollY");
				mBatchDay = savedInstanceState.GetInt("mBatchDay");
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
				Data = ObjectToJsonExtensions.Deserialize<List<DailyInputRecordData>>(savedInstanceState.GetString("Data"));
				mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(savedInstanceState.GetString("mProdData"));
			}
			else
			{
				mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(Arguments.GetString("mProdData"));
				// First creation starts with an empty list, so the adapter and the no-data view
				// have a list to show before loading finishes.
				Data = new List<DailyInputRecordData>();
				mBatchDay = Arguments.GetInt("mBatchDay");
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override View OnCreateView(
			LayoutInflater inflater,
			ViewGroup container,
			Bundle savedInstanceState)
		{
			var root = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null);
			mProgressBar = root.FindViewById<MILEZOProgressBar>(
				Resource.Id.production_dailyinput_records_progressbar);
			mRecyclerView = root.FindViewById<RecyclerView>(
				Resource.Id.production_dailyinput_records_recyclerview);
			mNoDataTextView = root.FindViewById<TextView>(
				Resource.Id.production_dailyinput_records_nodata);

			mNoDataTextView.Text = Strings.No_Data_Available;

			mAdapter = GetAdapter();
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			return root;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}

		public override async void OnResume()
		{
			base.OnResume();
			// Subscribed here and removed in OnPause, so exactly one handler is attached while the
			// fragment is resumed.
			mAdapter.ItemRowClicked += HandleOnRowClicked;
			IsLoading = true;
			// The list is fetched on every resume, so it is reloaded whenever the screen returns
			// to the foreground.
			var result = await mController.GetListData(mProdData, mBatchDay);
			HandleGetData(result);
			IsLoading = false;
			// These explicit refreshes apply state whose setter updates were skipped, such as Data
			// restored in OnCreate while the fragment was not yet resumed.
			UpdateUiData();
			UpdateUiLoading();
		}

		public override void OnPause()
		{
			base.OnPause();
			// Pairs with OnResume: requests go through the controller's cancel call and the row
			// handler is detached.
			mController.CancelAllRequests();
			mAdapter.ItemRowClicked -= HandleOnRowClicked;
		}

		private void HandleOnRowClicked(int position)
		{
			// NoPosition arrives when the tapped row is no longer bound to an item.
			if (position == RecyclerView.NoPosition)
			{
				return;
			}
			// The position indexes Data, the same list the adapter receives through Datas, so the
			// id belongs to the tapped row.
			var id = Data[position].DailyInputID;
			var intents = GetEditRecordIntent();

			// The edit activity receives the record id, the batch day and the JSON production data
			// under its BUNDLE_ keys.
			intents.PutExtra(BaseWaterConsumptionEditActivity.BUNDLE_ID, id);
			intents.PutExtra(BaseWaterConsumptionEditActivity.BUNDLE_BATCH_DAY, mBatchDay);
			intents.PutExtra(BaseWaterConsumptionEditActivity.BUNDLE_PRODUCTION_DATA, mProdData.Serialize());
			Context.StartActivity(intents);
		}

		private void HandleGetData(
			MilezoEventArgs<List<DailyInputRecordData>> e)
		{
			// States other than Success and Error leave the current rows unchanged.
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					Data = e.Data;
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title,
									   e.ErrData.Message,
									   Strings.App_OK, null);
					break;
			}
		}
	}
}
