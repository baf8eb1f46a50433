/*
 * Lets the user enter dead-bird data for one batch day and save it. Production data and the batch
 * day come from the fragment arguments or from saved state. On the first resume the controller
 * loads the starting data, and the list built from the subclass's adapter shows it. Subclasses
 * supply the controller and the adapter: GetController runs in OnCreate and GetAdapter runs in
 * OnCreateView, so the adapter can be built from the Data set in OnCreate. The Data and IsLoading
 * setters update the UI on the UI thread only while resumed, and OnResume applies both again. Any
 * view-state error blocks saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add
{
    internal abstract class BaseDeadBirdAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IDeadBird, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        /// <summary>
        /// Called once at the start of OnCreate, before saved state is read, because restoring Data
        /// already goes through this controller.
        /// </summary>
        public abstract BaseDeadBirdDetailController<TData, TDataManager> GetController();
        /// <summary>
        /// Called in OnCreateView after OnCreate has set Data, so an implementation can build the
        /// adapter from Data.
        /// </summary>
        public abstract BaseDeadBirdAddAdapter<TData> GetAdapter();

        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        Snackbar mSnackbar;

        /// <summary>
        /// Comes from the arguments or from saved state, and is passed to the controller for the
        /// title, the load and the create.
        /// </summary>
        protected int mBatchDay;
        protected ProductionData mProdData;

        protected BaseDeadBirdDetailController<TData, TDataManager> mController;

        /// <summary>
        /// Saved across recreation, so a restored fragment that already holds data does not fetch
        /// again on resume.
        /// </summary>
        bool mIsFirstLoad = true;

        /// <summary>
        /// Scroll offsets captured in OnSaveInstanceState and applied to the list's children in
        /// OnCreateView.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        BaseDeadBirdAddAdapter<TData> mAdapter;
        /// <summary>
        /// Per-property editing state, handed to the adapter as its ViewStates in OnCreateView;
        /// SetData looks in it for errors before saving.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// The host context if it implements IDailyInputSaveable, otherwise null; it is told
        /// whether saving is allowed.
        /// </summary>
        IDailyInputSaveable mListener;

        public override string ActionBarTitle
        {
            get
            {
                // The title can be asked for before OnCreate has obtained the controller.
                if (mController == null)
                    return string.Empty;

                return mController.GetTitle(mBatchDay);
            }
        }

        bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The UI is refreshed only when the value actually changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        DeadBirdData<TData> mData;
        public DeadBirdData<TData> Data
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

        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // The progress bar exists only after OnCreateView, and it is not touched unless
                // the fragment is resumed; OnResume calls this again so the change still shows.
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

                    // When the maximum is reached, a snackbar is shown and the host is told that
                    // saving is not allowed.
                    UpdateMaxReach(mData.IsMaxReach);

                    if (mListener != null)
                        mListener.Saveable = !mData.IsMaxReach;
                }
            });
        }

        /// <summary>
        /// Uses the same keys as the saved state, so OnCreate reads the production data and batch
        /// day by the same names from either source.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            var args = new Bundle();
            args.PutString("mProdData", prodData.Serialize());
            args.PutInt("mBatchDay", batchDay);

            return args;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                // With a live list the offsets are read again; without one, the earlier values are
                // written back unchanged.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }            
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutInt("mBatchDay", mBatchDay);

            // The controller serializes Data; OnCreate turns it back into data through
            // RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));

            // Takes the adapter's current view states, so edits made in the list are kept.
            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;

            outState.PutString("mProdData", mProdData.Serialize());
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = GetController();

            if (savedInstanceState != null)
            {
                // Recreation path: everything comes from saved state and the arguments are not
                // read.
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // IsLoading is cleared before any view exists; UpdateUiLoading then does nothing
                // until resumed.
                this.IsLoading = false;
                this.mBatchDay = savedInstanceState.GetInt("mBatchDay");
                this.Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));

                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                this.mBatchDay = Arguments.GetInt("mBatchDay");
                this.mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();

                // Empty data until the first load in OnResume replaces it.
                Data = new DeadBirdData<TData>();

                this.mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }
        public override View OnCreateView(LayoutInflater inflater,
             ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);

            // Sets the base Adapter property and the field to the same instance.
            Adapter = mAdapter = GetAdapter();

            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnAttach(Android.Content.Context context)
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

            // Handlers are added here and removed in OnPause, so each resume adds them exactly
            // once.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                // OnPause calls CancelAllRequests, which can run while this await is still
                // pending.
                var result = await mController.GetAddData(mProdData, mBatchDay);

                HandleGetData(result);

                // The flag is cleared even when the fetch fails, so a failed load is not retried
                // on the next resume; a cancelled load is.
                mIsFirstLoad = result.IsCancelled;

                IsLoading = false;
            }

            // Applies data and loading state again, because updates made while not resumed were
            // skipped.
            UpdateUiData();
            UpdateUiLoading();
        }
        public override void OnPause()
        {
            base.OnPause();

            if (mSnackbar != null)
            {
                // Dismissed when paused; UpdateUiData in OnResume shows it again if the maximum is
                // still reached.
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }
        protected virtual void HandleAfterPropertyChanged(MILEZO.MOB.Data.Property.IObjProperty property)
        {
            // The controller updates Data for the changed property id, then the whole list is
            // redrawn.
            var changedIds = mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data);

            mAdapter.NotifyDataSetChanged();
        }

        public virtual async void SetData()
        {
            // A save is ignored while a load or save is running, so one tap cannot start a second
            // create.
            if (IsLoading)
            {
                return;
            }
            // Only the first error found is shown, and nothing is sent.
            var vs = mViewStates.Where(i => i.Value.HasError).Select(i => i.Value.ErrorInfo).FirstOrDefault();
            if (vs != null)
            {
                CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, vs.Message,
                    MILEZO.MOB.Core.Resources.Strings.App_OK);
                return;
            }

            // For BFN-integrated models the create runs only if the user picks Yes; No does
            // nothing.
            if (mController.IsBFNIntegrated(Data.ModelData.Model))
            {
                EventHandler<DialogClickEventArgs> yes = async (s, e) =>
                {
                    IsLoading = true;

                    var result = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);

                    HandleSetData(result);

                    IsLoading = false;
                };

                CreateAndShowAlert(Core.Resources.ProductionsStrings.BFNConnect_Integration_Title, Core.Resources.ProductionsStrings.BFNConnect_SaveData_WarningMsg,
                    MILEZO.MOB.Core.Resources.Strings.App_Yes, yes, MILEZO.MOB.Core.Resources.Strings.App_No);

                return;
            }

            IsLoading = true;

            var data = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);

            HandleSetData(data);

            IsLoading = false;
        }

        void HandleGetData(MilezoEventArgs<DeadBirdData<TData>> e)
        {
            // Ok replaces Data, Error leaves the current data with no message, and Fatal shows the
            // error text in an alert.
            switch (e.State)
            {
                case ResultState.Ok:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    break;
                case ResultState.Fatal:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Ok:
                    if (this.Activity == null)
                        break;

                    // On success the host activity is finished and then a toast is shown.
                    this.Activity.Finish();

                    ShowSuccess(Core.Resources.ProductionsStrings.DailyInput_InputSaved, 0,
                        ToastLength.Long);

                    break;
                case ResultState.Error:
                    break;
                case ResultState.Fatal:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        void UpdateMaxReach(bool visible)
        {
            if (visible)
            {
                // No snackbar is shown when UIHelper finds no suitable parent view.
                var parentView = UIHelper.FindSuitableParent(View);
                if (parentView != null)
                {
                    string text = string.Format(Core.Resources.ProductionsStrings.DailyInput_TodayMaxReach);
                    mSnackbar = Snackbar.Make(View, text, Snackbar.LengthIndefinite);
                    // The snackbar's text view is looked up by id; when it is found, its text is
                    // centered vertically and colored.
                    var textView = (Android.Widget.TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);
                    if (textView != null)
                    {
                        textView.Gravity = GravityFlags.CenterVertical;
                        textView.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Context, Resource.Color.textview_white_normal)));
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
    }
}
