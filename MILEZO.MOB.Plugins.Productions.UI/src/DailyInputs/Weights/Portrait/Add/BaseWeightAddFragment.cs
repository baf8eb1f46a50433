/*
 * Runs a screen for entering one weight record for a production batch day. It loads starting data
 * through a controller, shows it as a list of editable property rows and, once no row has an
 * error, sends the record to the controller to save. Subclasses supply the controller, which is
 * fetched in OnCreate before anything reads it, and the adapter, which is built in OnCreateView.
 * The IsLoading and Data setters update the screen only while the fragment is resumed, so OnResume
 * repeats both updates to pick up earlier changes. Scroll offsets, flags, data and per-row edit
 * states are kept in the saved-state bundle when the fragment is recreated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Add
{
    /// <summary>
    /// TData must be a class with a parameterless constructor that implements IWeight, and
    /// TDataManager is the model manager for that same TData type.
    /// </summary>
    internal abstract class BaseWeightAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        #region Local properties

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private Snackbar mSnackbar;
        private int mBatchDay;
        /// <summary>
        /// Stays true until a first load finishes without being cancelled, so OnResume keeps
        /// retrying the initial fetch until then.
        /// </summary>
        private bool mIsFirstLoad = true;
        protected BaseWeightDetailController<TData, TDataManager> mController;
        protected BaseWeightAddAdapter<TData> mAdapter;
        private IDailyInputSaveable mListener;
        protected ProductionData mProdData;
        /// <summary>
        /// Per-row edit states keyed by string, each carrying HasError and ErrorInfo. SetData reads
        /// these to block saving while any row has an error.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;
        private bool mIsLoading;
        private WeightData<TData> mData;
        /// <summary>
        /// -1 means no offset has been measured yet. OnSaveInstanceState replaces both values only
        /// while the list view exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        #endregion

        #region Override properties

        public abstract BaseWeightDetailController<TData, TDataManager> GetController();
        public abstract BaseWeightAddAdapter<TData> GetAdapter();

        public override string ActionBarTitle
        {
            get
            {
                if (mController == null)
                {
                    return string.Empty;
                }
                return mController.GetTitle(mBatchDay);
            }
        }

        #endregion

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // The UI is refreshed only when the value actually changes, so setting the same
                // value twice does no work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }
        public WeightData<TData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                // A new value is pushed to the adapter, the max-reach banner and the listener.
                // Setting the value it already holds does nothing.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        #region Update UI

        private void UpdateUiLoading()
        {
            // Marshalled to the UI thread because the setter can run after an await. The IsResumed
            // check skips the update before OnCreateView has found mProgressBar.
            RunOnUiThread(
                () =>
                {
                    if (IsResumed)
                    {
                        mProgressBar.Visibility = IsLoading? ViewStates.Visible : ViewStates.Gone;
                    }
                });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(
                () =>
                {
                    if (IsResumed)
                    {
                        if (mAdapter != null)
                        {
                            mAdapter.Datas = mData;
                        }
                        // When IsMaxReach is true, the indefinite banner is shown and the host's
                        // save action is turned off. When it is false, the banner is dismissed and
                        // saving is allowed again.
                        UpdateMaxReach(mData.IsMaxReach);

                        if (mListener != null)
                        {
                            mListener.Saveable = !mData.IsMaxReach;
                        }
                    }
                });
        }

        #endregion

        #region Create new instance

        /// <summary>
        /// The keys written here are the same keys OnCreate reads from Arguments when there is no
        /// saved state.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            var args = new Bundle();
            args.PutString("mProdData", prodData.Serialize());
            args.PutInt("mBatchDay", batchDay);

            return args;
        }

        #endregion

        #region Base override

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // The offsets are measured only while the list view exists. Otherwise the last stored
            // values, or -1, are written.
            if(mRecyclerView != null)
			{
				mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
				mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
			}

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutInt("mBatchDay", mBatchDay);

            // The controller turns Data into a string, and RestoreInstance in OnCreate turns it
            // back.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));

            if (mAdapter != null)
            {
                // The adapter's current states are taken so that row edits and errors made on
                // screen survive recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("mProdData", mProdData.Serialize());
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must come first: the restore branch below calls mController.RestoreInstance, and
            // later setter calls read the controller too.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Clearing IsLoading here only stores the value; the progress bar is updated by
                // OnResume, because the fragment is not resumed yet.
                IsLoading = false;
                mBatchDay = savedInstanceState.GetInt("mBatchDay");

                // Setting Data here does not touch views, because the fragment is not resumed yet.
                // OnResume applies it later.
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }

            else
            {
                mBatchDay = Arguments.GetInt("mBatchDay");
                mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
                // A fresh, empty WeightData is created so that GetAdapter in OnCreateView never
                // receives a null Data.
                Data = new WeightData<TData>();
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

            // GetAdapter reads Data, which OnCreate has already set to the restored or empty
            // value.
            Adapter = mAdapter = GetAdapter();
            // Passes the restored or new edit states to the adapter before it is attached, so rows
            // are drawn with their saved state.
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);            
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            // The listener is set only when the host context implements IDailyInputSaveable.
            // Otherwise it stays null, and the Saveable update is skipped.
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

            // Subscribe events here
            mAdapter.RowClicked += HandleRowClick;
            // These handlers are added on every resume and removed in OnPause, so each one is
            // attached exactly once while the fragment is visible.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // While the fetch is running, IsLoading stays true, so SetData returns at once and
                // cannot start a save.
                var result = await mController.GetAddData(mProdData, mBatchDay);
                HandleGetData(result);
                // If the fragment pauses during the await, CancelAllRequests runs, but these lines
                // still run after the await returns, and a cancelled load keeps the flag set.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Reapplies data and the loading state, because setter calls made before the fragment
            // resumed skipped the UI.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            // Unsubscribe events here
            base.OnPause();

            // The max-reach banner is dismissed so it does not stay on screen after the fragment
            // pauses. UpdateUiData shows it again on resume if it still applies.
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        protected virtual void HandleAfterPropertyChanged(MOB.Data.Property.IObjProperty property)
        {
            // The controller works out which other properties depend on the changed one, by its
            // metadata id, and the adapter refreshes those rows.
            var linkedProperties = mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data);
            mAdapter.NotifyPropertyChanged(linkedProperties);
        }

        #endregion

        #region Method

        public virtual async void SetData()
        {
            // Returns at once while a load or save is running, so a second save cannot start at
            // the same time.
            if (IsLoading)
            {
                return;
            }
            // Only the first row state with an error is reported. For example, if two rows have
            // errors, the alert shows just one message.
            var firstError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (firstError != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK, null);
                return;
            }

			IsLoading = true;

            // Sends the current model data together with the production and batch day that were
            // passed in.
            var result = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);
            
			HandleSetData(result);

            IsLoading = false;
        }

        protected virtual void HandlePropertyIsDirty(MOB.Data.Property.IObjProperty property, bool isDirty)
        {
            //The base class does not handle this method.
        }

        #endregion

        #region Handle results

        private void HandleGetData(MilezoEventArgs<WeightData<TData>> e)
        {
            // Only Success and Error are handled. Any other state, such as a cancelled load,
            // leaves Data unchanged and shows nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // When the fragment is no longer attached, a successful save closes nothing
                    // and shows no message.
                    if (Activity != null)
                    {
                        Activity.Finish();
                        ShowSuccess(ProductionsStrings.DailyInput_InputSaved, 0, Android.Widget.ToastLength.Long);
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        #endregion

        #region Private methods

        private void UpdateMaxReach(bool visible)
        {
			if (visible)
			{
				// The banner is created only when the view has a parent that a Snackbar can attach
				// to. Otherwise nothing is shown.
				if (UIHelper.FindSuitableParent(this.View) != null)
				{
					var message = string.Format(ProductionsStrings.DailyInput_TodayMaxReach);
					mSnackbar = global::Android.Support.Design.Widget.Snackbar.Make(this.View, message, Snackbar.LengthIndefinite);

					var snackbarText = mSnackbar.View.FindViewById(Resource.Id.snackbar_text) as Android.Widget.TextView;

					if (snackbarText != null)
					{
						// The message text is centered vertically and recolored with a resource
						// color before the banner is shown.
						snackbarText.Gravity = GravityFlags.CenterVertical;
						snackbarText.SetTextColor(new Android.Graphics.Color((ContextCompat.GetColor(Context, Resource.Color.color10))));
					}

					mSnackbar.Show();
				}
			}
			else
			{
				if (mSnackbar != null)
				{
					mSnackbar.Dismiss();
					mSnackbar = null;
				}
			}
        }
			
		#endregion
	}
}
