/*
 * Runs the screen for adding a grit feeding at a location. OnCreate gets the subclass controller,
 * then either restores location id, data and view states from saved state or starts empty from the
 * arguments. OnCreateView builds the list with the subclass adapter. OnResume hooks adapter events
 * and, on first load, fetches add data from the controller. Property edits go to the controller,
 * which returns the ids to redraw. Save refuses while any view state has an error, otherwise calls
 * CreateData and closes the activity with OK.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Add
{
    using Core.Activities.GritFeedings;
    using MILEZO.MOB.Data;
    using MILEZO.MOB.UI.Common.Controls;
using MILEZO.MOB.Data.Property;

    internal abstract class BaseGritFeedingAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IFarmModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        #region Fields

        /// <summary>
        /// Scroll offsets start at -1, are captured from the list in OnSaveInstanceState, read back
        /// in OnCreate and applied in OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Saved with the instance state, so a recreated fragment does not fetch add data again
        /// once a result has been handled.
        /// </summary>
        private bool mIsFirstLoad = true;

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        #endregion

        #region Properties
        protected BaseGritFeedingController<TData, TDataManager> mController;
        protected BaseGritFeedingAddAdapter<TData> mAdapter;
        private GritFeedingData<TData> mData;
        private string mLocationId;
        private bool mIsLoading;

        /// <summary>
        /// Per-property editing state keyed by string. OnCreateView gives this same dictionary to
        /// the adapter, and the save check reads it for errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        public abstract BaseGritFeedingController<TData, TDataManager> GetController();
        public abstract BaseGritFeedingAddAdapter<TData> GetAdapter();

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The UI is updated only when the value actually changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public GritFeedingData<TData> Data
        {
            get { return mData; }
            set
            {
                // The comparison is by reference, and a new value is pushed into the adapter's
                // Datas.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        #endregion


        #region UI

        private void UpdateUiLoading()
        {
            // The progress bar is touched only while resumed, so OnResume calls this again to
            // apply changes made earlier.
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
                // Skipped before the view and adapter exist or while paused, which is why OnResume
                // repeats it.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }

        #endregion

        public static Bundle CreateArgument(string locationId)
        {
            var arg = new Bundle();
            // The key must match the one OnCreate reads from Arguments and the one used in the
            // saved state.
            arg.PutString("mLocationId", locationId);
            return arg;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Without a view the previously held offsets are saved unchanged.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns Data into a string here, and RestoreInstance in OnCreate turns
            // it back.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            if (mAdapter != null)
            {
                // The adapter's current view states are taken before serializing, so edits made
                // through it are kept.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is needed before restoring, because RestoreInstance uses it.
            mController = GetController();
            this.ActionBarTitle = mController.Title;
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mLocationId = savedInstanceState.GetString("mLocationId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // IsLoading is cleared before any view exists, so its UI update is skipped and
                // applied later in OnResume.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mLocationId = Arguments.GetString("mLocationId");
                // On first creation the location id comes from the arguments made by
                // CreateArgument, and the data and view states start empty.
                Data = new GritFeedingData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            // The adapter is created only here, after OnCreate has set Data, because the subclass
            // builds it from Data.ModelData.
            this.Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed so OnCreateOptionsMenu is called and the save item exists.
            HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Handlers are added on resume and removed in OnPause, so edits and clicks are handled
            // only while resumed.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // The await resumes on the caller's context, and the result state decides whether
                // Data is replaced or an alert is shown.
                var result = await mController.GetAddData(mLocationId);
                HandleGetData(result);
                // The flag is cleared only after a result has been handled, including error, so
                // the load is not tried again on a later resume; a cancelled load is tried again.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Reapplies data and loading state that could not be shown while the fragment was not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Outstanding controller requests are cancelled whenever the fragment leaves the
            // foreground.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);
            // Kept so OnOptionsItemSelected can tell the save item apart by ItemId.
            mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // The first view state with an error, in dictionary order, is reported and nothing
                // is saved until none has an error.
                var vsError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (vsError != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, vsError.Message, Strings.App_OK);
                    return true;
                }
                SetData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller receives the changed id with the model data and returns the ids to
            // redraw, which the adapter maps to visible positions.
            var list = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);
            mAdapter.NotifyPropertyChanged(list);
        }

        private void HandleGetData(MilezoEventArgs<GritFeedingData<TData>> e)
        {
            switch (e.State)
            {
                // Only Error falls through to the alert; Success replaces Data, and Cancelled and
                // any other state do nothing.
                default:
                    return;
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    return;
                case global::MOB.Common.Data.ResultState.Cancelled:
                    return;
                case global::MOB.Common.Data.ResultState.Error:
                    break;
            }
            CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
        }

        private async void SetData()
        {
            // A tap while loading or saving returns at once, so a second tap during a save sends
            // no second CreateData.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var result = await mController.CreateData(Data.ModelData);
            HandleSetData(result);
            IsLoading = false;
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                default:
                    return;
                case global::MOB.Common.Data.ResultState.Success:
                    // Activity is checked because the fragment may be detached by the time the
                    // awaited save returns.
                    if (Activity != null)
                    {
                        // Success hands an empty OK result back to the caller and closes the
                        // screen; an error shows its message and stays open.
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    return;
                case global::MOB.Common.Data.ResultState.Cancelled:
                    return;
                case global::MOB.Common.Data.ResultState.Error:
                    break;
            }
            CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
        }
    }
}
