/*
 * Drives an Android screen for adding one day's feed-consumption record, shared by
 * species-specific subclasses that supply a controller and a list adapter. OnCreate reads the
 * production data and batch day from the arguments or from saved state. OnCreateView builds the
 * RecyclerView around the adapter, and OnResume fetches the add data through the controller until
 * one fetch finishes without being cancelled. Edits flow from the adapter to the controller, which
 * reports the rows to redraw. SetData refuses to save while loading or while any editing state
 * holds an error, then sends the record and closes the activity on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using OxyPlot.Axes;
using MILEZO.MOB.Data.Productions;
using MOB.Common.Error;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using ObjType = MILEZO.MOB.UI.Property.ViewType;
using Android.Graphics;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Add
{
	internal abstract class BaseFeedConsumptionAddFragment<TData, TDataManager>
		: PropertyEditingFragment
		where TData : class, IFeedConsumption, new()
		where TDataManager : BaseProductionDailyInputModelManager<TData>
	{
		/// <summary>
		/// Called once, from OnCreate; every later controller call goes through mController.
		/// </summary>
		public abstract BaseFeedConsumptionDetailController<TData, TDataManager> GetController();
		/// <summary>
		/// Called from OnCreateView after OnCreate has set Data, so a subclass can build its
		/// adapter from Data.
		/// </summary>
		public abstract BaseFeedConsumptionAddAdapter<TData> GetAdapter();

		/// <summary>
		/// Stays empty until OnCreate resolves the controller; after that the title depends on the
		/// batch day.
		/// </summary>
		public override string ActionBarTitle => mController == null ? string.Empty : mController.GetTitle(mBatchDay);
		private MILEZOProgressBar mProgressBar;
		private RecyclerView mRecyclerView;
		private Snackbar mSnackbar;
		/// <summary>
		/// Stays true until a fetch in OnResume ends without being cancelled, and survives
		/// recreation through the saved state.
		/// </summary>
		private bool mIsFirstLoad = true;
		private int mBatchDay;
		protected BaseFeedConsumptionDetailController<TData, TDataManager> mController;
		protected BaseFeedConsumptionAddAdapter<TData> mAdapter;
		protected ProductionData mProdData;
		/// <summary>
		/// -1 means no offset has been recorded; OnSaveInstanceState replaces both values with the
		/// list's current offsets.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;
		/// <summary>
		/// Per-property editing states keyed by string, shared with the adapter and scanned by
		/// SetData for errors.
		/// </summary>
		protected Dictionary<string, PropertyEditingState> mViewStates;
		/// <summary>
		/// Set only when the hosting activity implements IDailyInputSaveable; its Saveable flag
		/// follows whether the daily maximum is reached.
		/// </summary>
		private IDailyInputSaveable mListener;

		#region Properties
		private bool mIsLoading;
		public bool IsLoading
		{
			get => mIsLoading;
			set
			{
				if (mIsLoading != value)
				{
					mIsLoading = value;
					UpdateUiLoading();
				}
			}
		}
		private FeedConsumptionData<TData> mData;
		public FeedConsumptionData<TData> Data
		{
			get => mData;
			set
			{
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}
		#endregion
		#region UI Methods
		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				// Views are touched only while resumed; OnResume calls this again, so a change
				// made earlier still reaches the progress bar.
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
				// Skipped before OnResume, for example when OnCreate assigns Data; OnResume then
				// applies the data to the adapter, the snackbar and the listener.
				if (IsResumed)
				{
					if (mAdapter != null)
						mAdapter.Datas = mData;
					UpdateMaxReach(mData.IsMaxReach);
					// Saving is turned off while the daily maximum is reached.
					if (mListener != null)
						mListener.Saveable = !mData.IsMaxReach;
				}
			});
		}
		#endregion
		#region Public Methods
		public static Bundle CreateArgument(ProductionData prodData, int batchDay)
		{
			var bundle = new Bundle();
			// The keys are the field names, which OnCreate reads back through the same nameof
			// expressions.
			bundle.PutString(nameof(mProdData), prodData.Serialize());
			bundle.PutInt(nameof(mBatchDay), batchDay);
			return bundle;
		}
		#endregion

		#region Base Control
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			if(mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}
			outState.PutInt(nameof(mScrollX), mScrollX);
			outState.PutInt(nameof(mScrollY), mScrollY);
			outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
			outState.PutBoolean(nameof(IsLoading), IsLoading);
			outState.PutInt(nameof(mBatchDay), mBatchDay);
			// The controller turns Data into a string, and RestoreInstance in OnCreate turns it
			// back.
			outState.PutString(nameof(Data), mController.SaveInstanceState(Data));
			if (mAdapter != null)
				mViewStates = mAdapter.ViewStates;
			outState.PutString(nameof(mProdData), mProdData.Serialize());
			outState.PutString(nameof(ViewStates), mViewStates.Serialize());
		}
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			mController = GetController();
			if (savedInstanceState != null)
			{
				mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
				mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
				mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
				// A restored fragment starts out not loading; a first fetch that had not finished
				// is redone in OnResume because mIsFirstLoad was saved.
				IsLoading = false;
				mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));
				Data = mController.RestoreInstance(savedInstanceState.GetString(nameof(Data)));
				mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
				mViewStates = savedInstanceState.GetString(nameof(ViewStates)).Deserialize<Dictionary<string, PropertyEditingState>>();
			}
			else
			{
				mBatchDay = Arguments.GetInt(nameof(mBatchDay));
				mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();
				Data = new FeedConsumptionData<TData>();
				mViewStates = new Dictionary<string, PropertyEditingState>();
			}
		}
		public override void OnDestroy()
		{
			base.OnDestroy();
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);

			Adapter = mAdapter = GetAdapter();
			// The adapter shares this dictionary instance, so the states it records are the ones
			// SetData checks.
			mAdapter.ViewStates = mViewStates;
			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);

			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			return view;
		}
		public override void OnDestroyView()
		{
			base.OnDestroyView();
		}
		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			mListener = context as IDailyInputSaveable;
		}
		public override void OnDetach()
		{
			base.OnDetach();
			mListener = null;
		}
		public override async void OnResume()
		{
			base.OnResume();

			// Handlers are attached here and detached in OnPause, so repeated pause and resume
			// cycles do not stack subscriptions.
			mAdapter.RowClicked += HandleRowClick;
			mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

			if (mIsFirstLoad)
			{
				IsLoading = true;

				var result = await mController.GetAddData(mProdData, mBatchDay);

				HandleGetData(result);

				// A cancelled fetch leaves the flag true, so the next resume fetches again;
				// success or error ends first loading, and an error leaves Data unchanged.
				mIsFirstLoad = result.IsCancelled;
				IsLoading = false;
			}

			// Reapplies both states in case Data or IsLoading changed while the fragment was not
			// resumed.
			UpdateUiData();
			UpdateUiLoading();
		}
		public override void OnPause()
		{
			base.OnPause();
			if (mSnackbar != null)
			{
				mSnackbar.Dismiss();
				mSnackbar = null;
			}
			// Requests still pending in the controller are cancelled when the screen leaves the
			// foreground.
			mController.CancelAllRequests();
			mAdapter.RowClicked -= HandleRowClick;
			mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
		}

		protected virtual void HandleAfterPropertyChanged(IObjProperty property)
		{
			// The controller applies the changed property to Data and returns the ids of the
			// states the adapter must redraw.
			var vsChangedIds = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
			mAdapter.NotifyPropertyChanged(vsChangedIds);
		}

		public virtual async void SetData()
		{
			// Blocks a second submit while a fetch or a save is running.
			if (IsLoading)
			{
				return;
			}
			// Only the first errored state is reported, and nothing is saved until no state holds
			// an error.
			var errInfo = mViewStates
				.Where(vs => vs.Value.HasError)
				.Select(vs => vs.Value.ErrorInfo)
				.FirstOrDefault();
			if (errInfo != null)
			{
				CreateAndShowAlert(Strings.App_Error_Title, errInfo.Message, Strings.App_OK);
				return;
			}

			IsLoading = true;
			// The record takes its location from the production data before it is sent.
			Data.ModelData.Model.LocationId = mProdData.LocationId;
			var result = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);
			
			HandleSetData(result);

			IsLoading = false;
		}

		private void HandleGetData(MilezoEventArgs<FeedConsumptionData<TData>> e)
		{
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					Data = e.Data;
					break;

				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}
		private void HandleSetData(MilezoEventArgs e)
		{
			switch(e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					// Activity is null if the fragment was detached while the save was awaited;
					// then nothing is closed or shown.
					if (Activity != null)
					{
						Activity.Finish();
						ShowSuccess(ProductionsStrings.DailyInput_InputSaved, 0, ToastLength.Long);
					}
					break;

				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}
		#endregion
		#region Private Methods
		private void UpdateMaxReach(bool visible)
		{
			if (visible)
			{
				// The snackbar is shown only when a suitable parent exists, and it stays until it
				// is dismissed here or in OnPause.
				var parent = UIHelper.FindSuitableParent(View);
				if (parent != null)
				{
					var message = string.Format(ProductionsStrings.DailyInput_TodayMaxReach);
					mSnackbar = Snackbar.Make(View, message, Snackbar.LengthIndefinite);
					var tvMessage = mSnackbar.View.FindViewById<Android.Widget.TextView>(Resource.Id.snackbar_text);
					if (tvMessage != null)
					{
						tvMessage.Gravity = GravityFlags.CenterVertical;
						tvMessage.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.color10)));
					}
					mSnackbar.Show();
				}
			}
			else if (mSnackbar != null)
			{
				// Clearing the reference lets OnPause skip the dismissal.
				mSnackbar.Dismiss();
				mSnackbar = null;
			}
		}
		#endregion
	}
}
