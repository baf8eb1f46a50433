/*
 * Drives an add screen for a move-in record: it fetches blank add data for a location through a
 * controller, shows it in an editable RecyclerView list and, on Save, sends it back for creation.
 * Subclasses supply the concrete controller and adapter. The controller is obtained in OnCreate
 * before any state is restored, and the adapter built in OnCreateView reads the Data set there.
 * Loading and data changes go through the IsLoading and Data setters, which refresh the UI only
 * while resumed, so OnResume pushes both again. Location id, first-load flag, scroll offsets, data
 * and editing states survive recreation through the instance-state bundle.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    internal abstract class BaseMoveInAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IMoveIn, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        private BaseMoveInController<TData, TDataManager> mController;
        private BaseMoveInAddAdapter<TData> mAdapter;

        /// <summary>
        /// Location the add data is fetched for; it comes from the arguments on a fresh start and
        /// from the saved bundle after recreation.
        /// </summary>
        private string mLocationId;
        /// <summary>
        /// True until a fetch finishes without being cancelled; it decides whether OnResume
        /// requests add data.
        /// </summary>
        private bool mIsFirstLoad;
        /// <summary>
        /// Per-property editing states keyed by string; saved across recreation and scanned for
        /// errors before a save.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        private bool mIsLoading;
        private ModelData<TData> mData;

        /// <summary>
        /// Scroll offsets captured on save; they stay -1 until a save happens while the list view
        /// exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        public abstract BaseMoveInController<TData, TDataManager> GetController();
        public abstract BaseMoveInAddAdapter<TData> GetAdapter();

        public override string ActionBarTitle
        {
            get { return mController.Title; }
        }

        /// <summary>
        /// Assigning a new value re-renders the progress bar; assigning the current value does
        /// nothing.
        /// </summary>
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

        public ModelData<TData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Posted to the UI thread and dropped unless the fragment is resumed, which is why
        /// OnResume calls it again.
        /// </summary>
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// Also skipped before OnCreateView has built the adapter; the adapter then receives Data
        /// when it is created.
        /// </summary>
        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        /// <summary>
        /// Builds the initial arguments used by the subclass NewInstance factories: the location
        /// id, plus a first-load flag set to true. Both are keyed by nameof, so OnCreate reads back
        /// the same keys.
        /// </summary>
        public static Bundle CreateArgument(string locationId)
        {
            var bundle = new Bundle();
            bundle.PutString(nameof(mLocationId), locationId);
            bundle.PutBoolean(nameof(mIsFirstLoad), true);
            return bundle;
        }

        /// <summary>
        /// Scroll offsets are read live from the list when it exists; otherwise the last known
        /// values are written. The controller serializes Data to a string, and the editing states
        /// are taken from the adapter when one exists.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);

            outState.PutString(nameof(mLocationId), mLocationId);
            outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutString(nameof(Data), mController.SaveInstanceState(Data));
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Fetched first because restoring Data below needs the controller.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));

                mLocationId = savedInstanceState.GetString(nameof(mLocationId));
                mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
                // A request running at save time was cancelled and is not repeated, so loading
                // starts cleared; OnResume sets it again while the first load is pending.
                IsLoading = false;
                // The refresh this posts is skipped because the fragment is not resumed yet;
                // OnResume delivers it.
                Data = mController.RestoreInstance(savedInstanceState.GetString(nameof(Data)));
                mViewStates = savedInstanceState.GetString("ViewStates")
                    .Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mLocationId = Arguments.GetString(nameof(mLocationId));
                mIsFirstLoad = Arguments.GetBoolean(nameof(mIsFirstLoad));
                Data = new ModelData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            // GetAdapter implementations build the adapter from Data, so OnCreate must have
            // assigned it first; the adapter is also stored in the inherited Adapter property.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);

            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Applies the offsets read back in OnCreate to the list children.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Enables OnCreateOptionsMenu, which adds the Save item.
            HasOptionsMenu = true;
            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so they run only while the
            // fragment is in the foreground.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var response = await mController.GetAddData(mLocationId);
                HandleGetData(response);
                // Cleared only after the result is handled. If the fragment pauses mid-request,
                // the cancelled call still returns here but leaves the flag set.
                mIsFirstLoad = response.IsCancelled;
                IsLoading = false;
            }

            // Pushes anything set while the fragment was not resumed, such as Data restored in
            // OnCreate.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Pending controller calls are cancelled on pause; OnResume relies on the response's
            // IsCancelled flag to retry the first load.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }
        
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);
            // Kept so OnOptionsItemSelected can match taps on the Save item by id.
            mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // A tap while a fetch or save is running is consumed but ignored, so CreateData is
                // not sent twice.
                if (IsLoading)
                    return true;
                // Only the first erroring state in enumeration order is shown. For example, with
                // two invalid fields a single alert appears and nothing is saved until every error
                // is cleared.
                var firstError = mViewStates
                    .Where(vs => vs.Value.HasError)
                    .Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (firstError != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The controller gets the changed property's metadata id and the current Data and returns
        /// keys that the adapter then refreshes. The method is virtual so subclasses can add
        /// handling.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            var keys = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            mAdapter.NotifyPropertyChanged(keys);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<TData>> e)
        {
            // Success replaces Data, which refreshes the adapter through the setter; Error shows
            // the message; any other state is ignored.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Raising IsLoading makes OnOptionsItemSelected ignore further Save taps until the
        /// response has been handled.
        /// </summary>
        private async void SetData()
        {
            IsLoading = true;
            var response = await mController.CreateData(Data);
            HandleSetData(response);
            IsLoading = false;
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Activity is null once the fragment is detached, and then the success result
                    // is dropped. Otherwise the caller gets Result.Ok and the screen closes.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default:
                    break;
            }
        }
    }
}
