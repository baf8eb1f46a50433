/*
 * Edits humidity input for one production batch day. NewInstance packs the serialized production
 * data and batch day into the arguments, and OnCreate unpacks them or restores saved state. On the
 * first resume the controller loads the editable HumidityData, which the Data setter passes to the
 * adapter, the max-reached snackbar and the host's Saveable flag. SetData checks the adapter's
 * per-property editing states and, if none has an error, sends the model data to the controller;
 * on success it closes the activity. Adapter events are attached in OnResume and detached in
 * OnPause, where outstanding controller requests are also cancelled.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Add
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Support.Design.Widget;
    using Android.Support.V4.Content;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Core.Resources;
    using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
    using MILEZO.MOB.Data.Productions;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Data.Sync.Model.Table;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Portrait;
    using MILEZO.MOB.Plugins.Productions.Core.Resources;
    using MILEZO.MOB.UI;
    using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
    using MILEZO.MOB.UI.Property;
    using MILEZO.MOB.UI.Property.UI;
    using MILEZO.MOB.UI.Widget;
    using global::MOB.Common.Data;
    using Resource = MILEZO.MOB.Plugins.Productions.UI.Resource;

    /// <summary>
    /// The Humidity Add Fragment
    /// </summary>
    internal class HumidityAddFragment : PropertyEditingFragment
    {
        /// <summary>
        /// The ProgressBar
        /// </summary>
        private MILEZOProgressBar mProgressBar;

        /// <summary>
        /// The RecyclerView
        /// </summary>
        private RecyclerView mRecyclerView;

        /// <summary>
        /// The snackbar
        /// </summary>
        private Snackbar mSnackbar;

        /// <summary>
        /// The Controller
        /// </summary>
        private HumidityDetailController mController;

        /// <summary>
        /// The Adapter instance
        /// </summary>
        private HumidityAddAdapter mAdapter;

        /// <summary>
        /// The ViewStates
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// The ProductionData
        /// </summary>
        private ProductionData mProdData;

        /// <summary>
        /// The Batch day
        /// </summary>
        private int mBatchDay;

        /// <summary>
        /// The mScroll X
        /// </summary>
        private int mScrollX = -1;

        /// <summary>
        /// The Scroll Y position
        /// </summary>
        private int mScrollY = -1;

        // mIsLoading field
        private bool mIsLoading;

        // mIsFirstLoad field
        private bool mIsFirstLoad = true;

        /// <summary>
        /// The host context when it implements IDailyInputSaveable, set in OnAttach and cleared in
        /// OnDetach; UpdateUiData sets its Saveable flag to the inverse of IsMaxReach.
        /// </summary>
        private IDailyInputSaveable mListener;

        /// <summary>
        /// Gets the action bar title
        /// </summary>
        public override string ActionBarTitle
        {
            get
            {
                // The controller is resolved in OnCreate, so a title asked for before then is
                // empty rather than a null dereference.
                if (this.mController == null)
                {
                    return string.Empty;
                }

                return this.mController.GetTitle(this.mBatchDay);
            }
        }

        // IsLoading property
        public bool IsLoading
        {
            get
            {
                return this.mIsLoading;
            }

            set
            {
                // The UI refresh runs only on a real change, so setting true twice does not post a
                // second update.
                if (this.mIsLoading != value)
                {
                    this.mIsLoading = value;
                    this.UpdateUiLoading();
                }
            }
        }

        // Data property
        private HumidityData mData;

        /// <summary>
        /// Gets the  Data
        /// </summary>                
        public HumidityData Data
        {
            get
            {
                return this.mData;
            }

            set
            {
                // This is a reference comparison: assigning the instance already held does not
                // refresh the UI.
                if (this.mData != value)
                {
                    this.mData = value;
                    this.UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // The work is posted with RunOnUiThread and guarded by IsResumed, so setting IsLoading
            // in OnCreate, before mProgressBar exists, does nothing here; OnResume calls this
            // again to catch up.
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    this.mProgressBar.Visibility = this.IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            // Like UpdateUiLoading, this is skipped until resume, so data assigned in OnCreate
            // reaches the adapter only through the explicit call at the end of OnResume.
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    // Set adapter
                    if (this.mAdapter != null)
                    {
                        this.mAdapter.Datas = this.mData;
                    }

                    // Shows the indefinite snackbar when the data reports its maximum is reached,
                    // or dismisses any current one otherwise.
                    this.UpdateMaxReach(this.mData.IsMaxReach);

                    // Notifie
                    if (this.mListener != null)
                    {
                        // Saving is disabled on the host while the maximum is reached.
                        this.mListener.Saveable = !this.mData.IsMaxReach;
                    }
                }
            });
        }

        /// <summary>
        /// Returns a new instance of <see cref="HumidityAddFragment"/>
        /// </summary>
        /// <param name="prodData">The productiondata</param>
        /// <param name="batchDay">The batchday</param>
        /// <returns>A new instance of <see cref="HumidityAddFragment"/></returns>
        public static HumidityAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new HumidityAddFragment();

            var bundle = new Bundle();
            // These argument keys must match the ones read in the fresh branch of OnCreate.
            bundle.PutString("mProdData", prodData.Serialize());
            bundle.PutInt("mBatchDay", batchDay);
            fragment.Arguments = bundle;

            return fragment;
        }

        /// <summary>
        /// Called when Saving the fragment state
        /// </summary>
        /// <param name="outState">The outState<see cref="Bundle"/></param>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (this.mRecyclerView != null)
            {
                // Offsets are taken from the live list; without a view the values restored in
                // OnCreate are saved again unchanged.
                this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
                this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", this.mScrollX);
            outState.PutInt("mScrollY", this.mScrollY);
            outState.PutBoolean("mIsFirstLoad", this.mIsFirstLoad);
            outState.PutBoolean("IsLoading", this.IsLoading);
            outState.PutString("mProdData", this.mProdData.Serialize());
            outState.PutInt("mBatchDay", this.mBatchDay);
            // The data is serialized by the controller so that RestoreInstance in OnCreate can
            // rebuild it.
            outState.PutString("Data", this.mController.SaveInstanceState(this.Data));
            if (this.mAdapter != null)
            {
                // Takes the adapter's current editing states so validation state survives
                // recreation; with no adapter the dictionary from OnCreate is saved.
                this.mViewStates = this.mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", this.mViewStates.Serialize());
        }

        /// <summary>
        /// Called when the fragment is created
        /// </summary>
        /// <param name="savedInstanceState">The <see cref="Bundle"/></param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved before the restore branch because RestoreInstance is needed there.
            this.mController = AppState.Instance.Container.GetInstance<HumidityDetailController>();

            if (savedInstanceState != null)
            {
                this.mScrollX = savedInstanceState.GetInt("mScrollX");
                this.mScrollY = savedInstanceState.GetInt("mScrollY");
                // Keeping mIsFirstLoad means a load that was cancelled before completing is
                // retried on the next resume.
                this.mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Clearing the loading flag goes through the property, but the UI update it
                // triggers is skipped because the fragment is not resumed yet.
                this.IsLoading = false;
                this.mBatchDay = savedInstanceState.GetInt("mBatchDay");
                this.mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                // Assigned through the Data property; its UI update is skipped because the
                // fragment is not resumed yet.
                this.Data = this.mController.RestoreInstance(savedInstanceState.GetString("Data"));
                this.mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // Fresh start: Data begins as an empty HumidityData so the adapter has something
                // to bind before the load finishes.
                this.mBatchDay = this.Arguments.GetInt("mBatchDay");
                this.mProdData = this.Arguments.GetString("mProdData").Deserialize<ProductionData>();
                this.Data = new HumidityData();
                this.mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        /// <summary>
        /// Called when the view of the fragment is created
        /// </summary>
        /// <param name="inflater">The inflater</param>
        /// <param name="container">The container</param>
        /// <param name="savedInstanceState">The <see cref="Bundle"/></param>
        /// <returns>The generated view</returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);
            this.mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);

            // The same adapter is stored in the base Adapter property and in mAdapter, and is
            // built from whatever data OnCreate produced.
            this.Adapter = this.mAdapter = new HumidityAddAdapter(this.mData);
            // The adapter receives the editing states so restored validation errors are shown
            // again.
            this.mAdapter.ViewStates = this.mViewStates;
            this.mRecyclerView.SetAdapter(this.mAdapter);
            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            // Applies the scroll offsets read in OnCreate.
            this.mRecyclerView.OffsetChildrenHorizontal(this.mScrollX);
            this.mRecyclerView.OffsetChildrenVertical(this.mScrollY);
            this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // A host that does not implement IDailyInputSaveable leaves mListener null, and
            // Saveable is then never updated.
            mListener = context as IDailyInputSaveable;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        /// <summary>
        /// Called when the fragment is resumed
        /// </summary>
        public async override void OnResume()
        {
            // Handlers are attached here and removed in OnPause so each resume attaches exactly
            // one pair.
            base.OnResume();

            //Register Events
            this.mAdapter.RowClicked += this.HandleRowClick;
            this.mAdapter.AfterPropertyChanged += this.HandleAfterPropertyChanged;

            // On load get data
            if (mIsFirstLoad)
            {
                // Setting this after base.OnResume lets the progress bar appear, since IsResumed
                // is already true.
                this.IsLoading = true;
                // While this await is pending, OnPause may cancel the request. The first-load flag
                // is cleared once the result has been handled, unless the request was cancelled.
                var t = await this.mController.GetAddData(this.mProdData, this.mBatchDay);
                // A result that is neither success nor error changes nothing in HandleGetData.
                this.HandleGetData(t);
                this.mIsFirstLoad = t.IsCancelled;
                this.IsLoading = false;
            }
            // Pushes the current data and loading flag to the views, catching up on setter calls
            // made while the fragment was not resumed.
            this.UpdateUiData();
            this.UpdateUiLoading();
        }

        /// <summary>
        /// Called when this fragment is paused
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            if (this.mSnackbar != null)
            {
                // Dismissed so an indefinite max-reached message does not stay when the fragment
                // leaves the screen.
                this.mSnackbar.Dismiss();
                this.mSnackbar = null;
            }

            // A pending GetAddData or CreateData call is asked to stop; for the load, OnResume
            // then keeps mIsFirstLoad set from the cancelled result.
            this.mController.CancelAllRequests();
            this.mAdapter.RowClicked -= this.HandleRowClick;
            this.mAdapter.AfterPropertyChanged -= this.HandleAfterPropertyChanged;
        }

        /// <summary>
        /// Event handling for the after property changed
        /// </summary>
        /// <param name="property">The property</param>
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller returns the ids of every property affected by this change, and the
            // adapter refreshes only those rows.
            var propChangedList = this.mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data);
            this.mAdapter.NotifyPropertyChanged(propChangedList);
        }

        #region SetData

        /// <summary>
        /// Method to Set Data
        /// </summary>
        public async void SetData()
        {
            // Ignored while a load or save is running, which prevents double submission or saving
            // before data arrives.
            if (this.IsLoading)
            {
                return;
            }
            // Validate items
            var error = this.mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            // Only the first erroneous state found is reported; for example, with two invalid
            // fields only one message is shown and nothing is saved.
            if (error != null)
            {
                base.CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
            }
            else
            {
                this.IsLoading = true;
                // Only ModelData is sent, together with the production data and batch day that
                // identify the target day.
                var result = await this.mController.CreateData(this.Data.ModelData, this.mProdData, this.mBatchDay);
                this.HandleSetData(result);
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Method to handle data
        /// </summary>
        /// <param name="e">The <see cref="MilezoEventArgs{T}"/> instance containing the event data</param>
        private void HandleGetData(MilezoEventArgs<HumidityData> e)
        {
            // Other result states leave Data unchanged and show no alert.
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;
                case ResultState.Error:
                    base.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        /// <summary>
        /// Method to handle set data
        /// </summary>
        /// <param name="e">The <see cref="MilezoEventArgs{T}"/> instance containing the event data</param>
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // After detach Activity is null, so a late success neither finishes nor
                    // reports anything.
                    if (this.Activity != null)
                    {
                        // The activity is finished first, then the saved message is shown through
                        // the base helper.
                        this.Activity.Finish();
                        base.ShowSuccess(ProductionsStrings.DailyInput_InputSaved);
                    }

                    break;
                case ResultState.Error:
                    base.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        /// <summary>
        /// Method to Update the maximum reach message
        /// </summary>
        /// <param name="visible">True if visible</param>
        private void UpdateMaxReach(bool visible)
        {
            if (visible)
            {
                // With no suitable parent view no snackbar is created and mSnackbar keeps its
                // previous value.
                var viewParent = UIHelper.FindSuitableParent(this.View);
                if (viewParent != null)
                {
                    string message = string.Format(ProductionsStrings.DailyInput_TodayMaxReach);
                    // LengthIndefinite keeps the message up until UpdateMaxReach(false) or OnPause
                    // dismisses it.
                    this.mSnackbar = Snackbar.Make(this.View, message, Snackbar.LengthIndefinite);
                    var textView = this.mSnackbar.View.FindViewById(Resource.Id.snackbar_text) as Android.Widget.TextView;

                    if (textView != null)
                    {
                        textView.Gravity = GravityFlags.CenterVertical;
                        // Recolours the snackbar text with the app colour resource and centres it
                        // vertically.
                        textView.SetTextColor(new Color(ContextCompat.GetColor(this.Context, Resource.Color.color10)));
                    }

                    this.mSnackbar.Show();
                }
            }
            else
            {
                // The reference is cleared after dismissal so OnPause does not dismiss it twice.
                if (this.mSnackbar != null)
                {
                    this.mSnackbar.Dismiss();
                    this.mSnackbar = null;
                }
            }
        }
        #endregion
    }
}
