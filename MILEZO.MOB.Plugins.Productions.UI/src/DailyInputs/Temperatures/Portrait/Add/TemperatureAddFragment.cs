/*
 * Edits a new temperature entry for one batch day in a recycler view and saves it through
 * TemperatureDetailController. On the first resume it loads the add data asynchronously; later
 * resumes skip the load unless the earlier one was cancelled. The Data and IsLoading setters post
 * their changes to the UI thread but apply them only while the fragment is resumed, so OnResume
 * reapplies both. Per-property editing states are shared with the adapter so that SetData can
 * block a save on a validation error. Scroll offsets, data and states survive recreation. When the
 * data reports its maximum is reached, a persistent snackbar appears and the host is told saving
 * is unavailable.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Productions.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Add
{
    public class TemperatureAddFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private Snackbar mSnackbar;
        private int mBatchDay;
        private TemperatureDetailController mController;
        private TemperatureAddAdapter mAdapter;
        private ProductionData mProdData;

        /// <summary>
        /// Stays true until a load finishes without being cancelled; it gates the fetch in
        /// OnResume.
        /// </summary>
        private bool mIsFirstLoad = true;

        /// <summary>
        /// Captured in OnSaveInstanceState and reapplied to the recycler view's children in
        /// OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Editing states shared with the adapter. SetData refuses to save while any entry reports
        /// an error.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// The host activity if it implements IDailyInputSaveable, otherwise null. It is set in
        /// OnAttach and cleared in OnDetach.
        /// </summary>
        private IDailyInputSaveable mListener;

        private bool mIsLoading;
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // Only a real change touches the UI, so setting the same value again posts
                // nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // The views exist only after OnCreateView, and updates are skipped when the
                // fragment is not resumed; this is why OnResume calls both update methods again.
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private TemperatureData mData;
        public TemperatureData Data
        {
            get => mData;
            set
            {
                // Assigning a different object posts a UI refresh; assigning the same one does
                // nothing.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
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

                    // Shows or clears the max-reach snackbar. The host's Saveable flag is set to
                    // the inverse, so a day that has reached its maximum cannot be saved.
                    UpdateMaxReach(mData.IsMaxReach);

                    if (mListener != null)
                    {
                        mListener.Saveable = !mData.IsMaxReach;
                    }
                }
            });
        }

        /// <summary>
        /// The arguments bundle carries the production data as JSON together with the batch day;
        /// OnCreate reads them when there is no saved state.
        /// </summary>
        public static TemperatureAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            TemperatureAddFragment fragment = new TemperatureAddFragment();
            Bundle args = new Bundle();
            args.PutString("mProdData", ObjectToJsonExtensions.Serialize(prodData));
            args.PutInt("mBatchDay", batchDay);
            fragment.Arguments = args;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read live only while the view exists; otherwise the last captured values
            // are saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("mProdData", ObjectToJsonExtensions.Serialize(mProdData));

            outState.PutInt("mBatchDay", mBatchDay);
            // Data is serialized by the controller rather than by the JSON helper, and
            // RestoreInstance reverses it in OnCreate.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            if (mAdapter != null)
            {
                // The adapter holds the current states; without an adapter, the previously
                // restored dictionary is saved instead.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", ObjectToJsonExtensions.Serialize(mViewStates));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved first because both branches and the title depend on it.
            mController = AppState.Instance.Container.GetInstance<TemperatureDetailController>();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Cleared before Data is restored, and both setters post UI work that is skipped
                // until the fragment is resumed.
                IsLoading = false;
                mBatchDay = savedInstanceState.GetInt("mBatchDay");
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(savedInstanceState.GetString("mProdData"));

                mViewStates = ObjectToJsonExtensions.Deserialize<Dictionary<string, PropertyEditingState>>(savedInstanceState.GetString("ViewStates"));
            }
            else
            {
                // On a fresh start the values come from the NewInstance arguments, and Data starts
                // as an empty TemperatureData until OnResume loads the real one.
                mBatchDay = Arguments.GetInt("mBatchDay");
                mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(Arguments.GetString("mProdData"));

                Data = new TemperatureData();

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
            // The title depends only on the batch day, so it is set on both paths.
            ActionBarTitle = mController.GetTitle(mBatchDay);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);

            // The adapter is also stored in the base Adapter property. It is built from the
            // current mData and given the same view-state dictionary that SetData checks.
            Adapter = mAdapter = new TemperatureAddAdapter(mData);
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

            // Null if the host does not implement the interface; its one use, in UpdateUiData,
            // checks for that.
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

            // The handlers are attached on each resume and detached in OnPause, so they are not
            // registered twice.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var e = await mController.GetAddData(mProdData, mBatchDay);
                HandleGetData(e);

                // A cancelled load leaves the flag true so the next resume retries. For example,
                // if OnPause cancels the request mid-load, the data is fetched again. A success or
                // an error both end the first load.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }

            // Reapplies state whose setter updates were skipped while the fragment was not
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

            // Pending controller requests are cancelled here; a load that ends cancelled keeps
            // mIsFirstLoad true and runs again on the next resume.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller returns the ids of the properties affected by the change, and only
            // those rows are refreshed.
            var ids = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            mAdapter.NotifyPropertyChanged(ids);
        }

        /// <summary>
        /// Save entry point called from outside this fragment; it is ignored while a load or save
        /// is running.
        /// </summary>
        public async void SetData()
        {
            if (IsLoading)
            {
                return;
            }
            // Takes the first error among all editing states. With one invalid field, that field's
            // message is shown and nothing is sent.
            var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

            if (error != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                return;
            }

            IsLoading = true;
            // Only Data.ModelData is sent, together with the production data and the batch day.
            var e = await mController.CreateData(Data.ModelData, mProdData, mBatchDay);
            HandleSetData(e);

            IsLoading = false;
        }

        /// <summary>
        /// Any state other than Success or Error, such as a cancelled load, leaves Data unchanged
        /// and shows nothing.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<TemperatureData> e)
        {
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
                    // Activity can be null if the fragment was detached during the save; then
                    // there is neither a finish nor a success message.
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

        private void UpdateMaxReach(bool visible)
        {
            if (visible)
            {
                // The snackbar is shown only when a suitable parent is found for the view.
                var parent = UIHelper.FindSuitableParent(View);
                if (parent != null)
                {
                    var text = string.Format(ProductionsStrings.DailyInput_TodayMaxReach);

                    // The indefinite length keeps the snackbar up until it is dismissed below or
                    // in OnPause.
                    mSnackbar = Snackbar.Make(View, text, Snackbar.LengthIndefinite);

                    var textView = mSnackbar.View.FindViewById(Resource.Id.snackbar_text) as Android.Widget.TextView;
                    if (textView != null)
                    {
                        textView.Gravity = GravityFlags.CenterVertical;
                        textView.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Context, Resource.Color.color10)));
                    }

                    mSnackbar.Show();
                }
            }
            else
            {
                // Clearing the max-reach state dismisses any snackbar that is still showing.
                if (mSnackbar != null)
                {
                    mSnackbar.Dismiss();
                    mSnackbar = null;
                }
            }
        }
    }
}
