/*
 * A generic portrait form for adding one egg-weight record for a production batch day; subclasses
 * supply the controller and the adapter. OnCreate reads the production data and batch day from the
 * arguments or from saved state, OnCreateView builds the list around the adapter, and OnResume
 * fetches the starting data once through the controller. The Data and IsLoading setters update the
 * views only while the fragment is resumed, so OnResume rebinds both. Edits go from the adapter to
 * the controller, which names the rows to refresh. SetData checks the edit states for errors
 * before it saves and closes the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using Android.Util;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Add {
    /// <summary>
    /// TData must be a reference type with a parameterless constructor that implements IEggWeight,
    /// and TDataManager must be the manager for that same type, matching the controller's type
    /// arguments.
    /// </summary>
    internal abstract class BaseEggWeightAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IEggWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData> {
        private MILEZOProgressBar mProgressBar;

        private RecyclerView mRecyclerView;
        private Android.Support.Design.Widget.Snackbar mSnackbar;

        /// <summary>
        /// The batch day this form is for, read from the arguments on first creation and from saved
        /// state afterwards, and passed to the title, fetch and save calls.
        /// </summary>
        protected int mBatchDay;
        protected ProductionData mProdData;

        /// <summary>
        /// Assigned in OnCreate. ActionBarTitle checks it for null, while the load, save and event
        /// paths rely on OnCreate having already run.
        /// </summary>
        protected BaseEggWeightDetailController<TData, TDataManager> mController;

        public abstract BaseEggWeightDetailController<TData, TDataManager> GetController();
        private BaseEggWeightAddAdapter<TData> mAdapter;
        public abstract BaseEggWeightAddAdapter<TData> GetAdapter();
        /// <summary>
        /// Store the edit state to save state. Automatically save and restore from tombstone
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        private IDailyInputSaveable mListener;

        public override string ActionBarTitle {
            get {
                if(mController == null)
                    return string.Empty;

                return mController.GetTitle(mBatchDay);
            }
        }

        private bool mIsLoading;
        public bool IsLoading {
            get { return mIsLoading; }
            set {
                // Assigning the current value again is ignored, so no redundant UI update is
                // queued.
                if(mIsLoading == value)
                    return;

                mIsLoading = value;

                UpdateUiLoading();
            }
        }

        private EggWeightData<TData> mData;
        public EggWeightData<TData> Data {
            get { return mData; }
            set {
                if(mData == value)
                    return;

                mData = value;

                UpdateUiData();
            }
        }

        private void UpdateUiLoading() {
            // The progress bar exists only after OnCreateView, and updates made while the fragment
            // is not resumed are dropped; OnResume repeats this call to catch up.
            RunOnUiThread(() => {
                if(IsResumed == false)
                    return;

                mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        private void UpdateUiData() {
            RunOnUiThread(() => {
                if(IsResumed == false)
                    return;

                if(mAdapter != null)
                    mAdapter.Datas = mData;

                // When the day's maximum is reached, a snackbar is shown and the host's Saveable
                // flag is cleared; otherwise any snackbar is dismissed and saving is allowed
                // again.
                this.UpdateMaxReach(mData.IsMaxReach);

                if(mListener != null)
                    mListener.Saveable = !mData.IsMaxReach;
            });
        }

        private bool mIsFirstLoad = true;

        /// <summary>
        /// The keys are the field names taken through nameof, which are the same keys OnCreate
        /// reads on first creation; for example, batchDay 5 is stored under "mBatchDay" and read
        /// back into mBatchDay.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay) {
            var arg = new Bundle();

            arg.PutString(nameof(mProdData), prodData.Serialize());
            arg.PutInt(nameof(mBatchDay), batchDay);

            return arg;
        }

        private int mScrollX = -1;
        private int mScrollY = -1;

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);

            // Scroll offsets are read only while the list view exists; otherwise the last known
            // values, which start at -1, are saved.
            if(mRecyclerView != null) {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
            outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutInt(nameof(mBatchDay), mBatchDay);
            // Data is saved as the string the controller produces, and OnCreate turns it back into
            // data through the controller's RestoreInstance.
            outState.PutString(nameof(Data), mController.SaveInstanceState(Data));

            // For View State
            if(mAdapter != null)
                mViewStates = mAdapter.ViewStates;

            outState.PutString(nameof(mProdData), mProdData.Serialize());
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            mController = this.GetController();

            // On recreation every value comes from the saved bundle rather than from the
            // arguments, including the batch day and the production data.
            if(savedInstanceState != null) {
                // Clearing IsLoading goes through the setter; UpdateUiLoading then does nothing
                // because the fragment is not resumed yet.
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
                mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
                IsLoading = false;
                mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));
                Data = mController.RestoreInstance(savedInstanceState.GetString(nameof(Data)));
                mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
                // For View State
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            } else {
                // First creation reads the values stored by CreateArgument, so the fragment must
                // be created with those arguments.
                mBatchDay = Arguments.GetInt(nameof(mBatchDay));
                mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();
                // Starts with an empty record until the first load in OnResume replaces it. The
                // setter's UI update is skipped here because the fragment is not resumed yet.
                Data = new EggWeightData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);

            // For View State
            this.Adapter = mAdapter = GetAdapter();
            // The adapter receives the restored or empty edit states. GetAdapter runs after
            // OnCreate, so subclasses can build the adapter from Data, which is already set.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));

            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(0);

            // Add Decoration
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnAttach(Android.Content.Context context) {
            base.OnAttach(context);

            // The host becomes the listener only if it implements IDailyInputSaveable; otherwise
            // the listener is null and UpdateUiData skips the Saveable update.
            mListener = context as IDailyInputSaveable;
        }

        public override void OnDetach() {
            base.OnDetach();

            mListener = null;
        }

        /// <summary>
        /// Handlers are attached here and detached in OnPause, so they are active only while the
        /// fragment is resumed and are never added twice.
        /// </summary>
        public override async void OnResume() {
            base.OnResume();

            mAdapter.RowClicked += this.HandleRowClick;
            mAdapter.AfterPropertyChanged += this.HandleAfterPropertyChanged;

            // First Load
            if(mIsFirstLoad == true) {
                // Shows the progress bar and makes SetData return early until the fetch finishes.
                IsLoading = true;

                // Get Data
                var result = await mController.GetAddData(mProdData, mBatchDay);
                this.HandleGetData(result);

                // Cleared even when the fetch fails, so a failed load is not retried on the next
                // resume; a cancelled load is.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Re-Bind
            this.UpdateUiData();
            this.UpdateUiLoading();
        }

        public override void OnPause() {
            base.OnPause();

            // Pausing dismisses the max-reach snackbar; the rebind in OnResume shows it again if
            // the limit still applies.
            if(mSnackbar != null) {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            // Cancels any pending controller requests, which is what the IsCancelled check in
            // OnResume depends on.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= this.HandleRowClick;
            mAdapter.AfterPropertyChanged -= this.HandleAfterPropertyChanged;
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property) {
            // The controller gets the changed property's id and the current data and returns the
            // ids to refresh, so only those rows are notified instead of the whole list.
            var affectedIds = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            
            // Update Target Properties
            mAdapter.NotifyPropertyChanged(affectedIds);
        }

        /// <summary>
        /// Returns without saving while a load or save is running, which also keeps a second tap
        /// from submitting twice.
        /// </summary>
        public virtual async void SetData() {
            if(IsLoading) {
                return;
            }
            // No More Error
            var errMsg = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

            if(errMsg != null) {
                this.CreateAndShowAlert(Strings.App_Error_Title, errMsg.Message, Strings.App_OK, null);
                return;
            }

            IsLoading = true;

            // Only the model data is sent, together with the production data and the batch day.
            var result = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);

            this.HandleSetData(result);
            IsLoading = false;
        }

        /// <summary>
        /// Only Success replaces Data and only Error shows an alert; any other state leaves Data
        /// unchanged and shows nothing.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<EggWeightData<TData>> e) {
            switch(e.State) {
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e) {
            switch(e.State) {
                case global::MOB.Common.Data.ResultState.Success:
                    // If the fragment is no longer attached there is no activity to close, so the
                    // activity is not closed and no success message is shown.
                    if(this.Activity != null) {
                        this.Activity.Finish();

                        ShowSuccess(ProductionsStrings.DailyInput_InputSaved);
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void UpdateMaxReach(bool visible) {
            if(visible == true) {
                // The snackbar appears only when a suitable parent is found for the fragment's
                // view; otherwise nothing is shown.
                var parent = UIHelper.FindSuitableParent(this.View);

                if(parent != null) {
                    var maxReachMsg = string.Format(ProductionsStrings.DailyInput_TodayMaxReach);

                    // Indefinite length keeps the snackbar visible until a call with false or
                    // OnPause dismisses it.
                    mSnackbar = Android.Support.Design.Widget.Snackbar.Make(this.View, maxReachMsg, Android.Support.Design.Widget.Snackbar.LengthIndefinite);

                    var tv = (Android.Widget.TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);

                    if(tv != null) {
                        // Center Align
                        tv.Gravity = GravityFlags.CenterVertical;
                        tv.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(this.Context, Resource.Color.textview_white_normal)));
                    }

                    mSnackbar.Show();
                }
            } else {
                if(mSnackbar != null) {
                    mSnackbar.Dismiss();
                    mSnackbar = null;
                }
            }
        }
    }
}
