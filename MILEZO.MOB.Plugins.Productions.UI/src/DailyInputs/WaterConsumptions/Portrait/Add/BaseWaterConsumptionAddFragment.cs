/*
 * Provides a generic Android fragment for adding a water-consumption daily input to one batch day
 * of a production. Subclasses supply the controller and the adapter. On the first resume the
 * controller loads the add data, and the Data setter passes it to the adapter, the max-reach
 * snackbar and the host's saveable flag. Edits from the adapter go back to the controller. SetData
 * checks the adapter's view states for errors before asking the controller to create the record,
 * and it closes the activity on success. Scroll offsets, load flags, batch day, data and view
 * states go into the saved-instance bundle and are read back in OnCreate, so a recreated fragment
 * does not fetch again once a load has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.Error;
using MOB.Common.Data;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Add
{
    /// <summary>
    /// TData must be a class with a parameterless constructor that implements IWaterConsumption,
    /// and TDataManager ties the controller to a model manager for that same TData.
    /// </summary>
    internal abstract class BaseWaterConsumptionAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IWaterConsumption, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        #region Subviews

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private Snackbar mSnackbar;

        #endregion

        #region Fields

        /// <summary>
        /// Stays true until a load in OnResume finishes without being cancelled; it is saved and
        /// restored so that recreation does not repeat a completed load.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// -1 means no offset has been recorded yet; the value is taken from the RecyclerView in
        /// OnSaveInstanceState and applied as child offsets in OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Comes from the arguments or from saved state, and is passed to the controller for the
        /// title, the load and the create call.
        /// </summary>
        private int mBatchDay;

        protected BaseWaterConsumptionDetailController<TData, TDataManager> mController;

        protected BaseWaterConsumptionAddAdapter<TData> mAdapter;
        protected ProductionData mProdData;
        /// <summary>
        /// Holds the per-property editing states, keyed by string. The adapter receives this
        /// dictionary in OnCreateView and hands it back on save, and SetData scans it for errors.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Set to the host context only when that context implements IDailyInputSaveable, and null
        /// otherwise; it is told whether saving is currently allowed.
        /// </summary>
        private IDailyInputSaveable mListener;
        private bool mIsLoading;
        private WaterConsumptionData<TData> mData;
        #endregion

        #region Abstracts

        /// <summary>
        /// Called once in OnCreate, before any state is restored, because restoring Data goes
        /// through the controller.
        /// </summary>
        public abstract BaseWaterConsumptionDetailController<TData, TDataManager> GetController();
        /// <summary>
        /// Called on every OnCreateView, so each new view gets a fresh adapter that shares the
        /// current view states.
        /// </summary>
        public abstract BaseWaterConsumptionAddAdapter<TData> GetAdapter();

        #endregion

        #region Mono Life Cycle

        public override string ActionBarTitle
        {
            get
            {
                // Before OnCreate has assigned the controller, the title is empty.
                if (mController == null)
                {
                    return string.Empty;
                }

                return mController.GetTitle(mBatchDay);
            }
        }

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // The UI is refreshed only on a real change, so assigning the same flag again
                // posts no work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public WaterConsumptionData<TData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                // Assigning an unchanged value skips the adapter, snackbar and listener refresh.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // Runs on the UI thread and does nothing unless the fragment is resumed; OnResume
            // calls both updaters again so that values recorded while paused are applied.
            RunOnUiThread(() =>
            {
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

                    UpdateMaxReach(mData.IsMaxReach);

                    if (mListener != null)
                    {
                        // Saving is allowed only while the daily maximum has not been reached.
                        mListener.Saveable = !mData.IsMaxReach;
                    }
                }
            });
        }

        /// <summary>
        /// Uses the field names as keys through nameof, which are the same keys OnCreate reads when
        /// there is no saved state.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            var bundle = new Bundle();
            bundle.PutString(nameof(mProdData), prodData.Serialize());
            bundle.PutInt(nameof(mBatchDay), batchDay);
            return bundle;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are refreshed only while a view exists; otherwise the previous values,
            // possibly -1, are stored.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
            outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutInt(nameof(mBatchDay), mBatchDay);

            // Serialized by the controller, and OnCreate reads it back with RestoreInstance.
            outState.PutString(nameof(Data), mController.SaveInstanceState(Data));

            if (mAdapter != null)
            {
                // Takes the adapter's states, which may include edits made since OnCreateView.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString(nameof(mProdData), mProdData.Serialize());
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Must come before the restore branch, which needs the controller to rebuild Data.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
                mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
                // Cleared, as OnPause cancelled any request in progress. While not yet
                // resumed, both setters only record their values.
                IsLoading = false;
                mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));

                Data = mController.RestoreInstance(savedInstanceState.GetString(nameof(Data)));
                mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // Reads the keys written by CreateArgument.
                mBatchDay = Arguments.GetInt(nameof(mBatchDay));

                mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();

                Data = new WaterConsumptionData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion

        #region CreateView Life Cycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);

            // The same adapter instance is also stored in the base class's Adapter property.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                                               MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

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

            // Handlers are attached here and detached in OnPause, so adapter events reach the
            // fragment only while it is resumed, and each handler is attached only once.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetAddData(mProdData, mBatchDay);
                HandleGetData(result);
                // For example, if OnPause cancels the request, IsCancelled is true and the flag
                // stays true, so the next OnResume loads again; a success or an error clears it.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Reapplies the data and loading state that were set while the fragment was not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // The max-reach snackbar is dismissed so that it does not outlive the paused fragment;
            // UpdateUiData recreates it on resume if it still applies.
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            // Ends pending loads and saves, which is why a restored fragment starts with IsLoading
            // cleared.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller updates Data for the changed property's id, and the whole list is
            // then rebound.
            var ids = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            mAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Ignored while a load or a save is running. If any view state has an error, the first one
        /// found is shown in an alert and no request is sent. Otherwise the production's location
        /// id is copied into the model before the controller creates the record.
        /// </summary>
        public async virtual void SetData()
        {
            if (IsLoading)
            {
                return;
            }
            var isErr = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo)
                                   .FirstOrDefault();

            if (isErr != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, isErr.Message, Strings.App_OK);
                return;
            }

            IsLoading = true;

            Data.ModelData.Model.LocationId = mProdData.LocationId;
            var result = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);
            HandleSetData(result);
            IsLoading = false;
        }
        #endregion

        #region Utils

        /// <summary>
        /// Does nothing here; subclasses may override it to react to a property's dirty flag.
        /// </summary>
        protected virtual void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {

        }

        private void HandleGetData(MilezoEventArgs<WaterConsumptionData<TData>> e)
        {
            // Only Success replaces Data and only Error shows an alert; any other state leaves the
            // current data as it is.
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
                    // The activity is finished first and the success message is shown afterwards;
                    // when the fragment is no longer attached to an activity, neither happens.
                    if (Activity != null)
                    {
                        Activity.Finish();

                        ShowSuccess(ProductionsStrings.DailyInput_InputSaved, 0, ToastLength.Long);
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void UpdateMaxReach(bool visible)
        {
            // The indefinite snackbar is shown only when UIHelper finds a suitable parent for the
            // fragment's view; when the maximum is not reached, any existing snackbar is dismissed
            // and cleared.
            if (visible)
            {
                if (UIHelper.FindSuitableParent(this.View) != null)
                {
                    var message = string.Format(ProductionsStrings.DailyInput_TodayMaxReach);
                    mSnackbar = Snackbar.Make(this.View, message, Snackbar.LengthIndefinite);
                    // The snackbar's own text view is looked up by id so that it can be restyled,
                    // and the styling is skipped if it is not found.
                    var txtVw = (Android.Widget.TextView) mSnackbar.View.FindViewById(Resource.Id.snackbar_text);

                    if (txtVw != null)
                    {
                        txtVw.Gravity = GravityFlags.CenterVertical;
                        // The colour resource is resolved through ContextCompat against the
                        // fragment's context.
                        txtVw.SetTextColor(new Color(ContextCompat.GetColor(this.Context, Resource.Color.color10)));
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
