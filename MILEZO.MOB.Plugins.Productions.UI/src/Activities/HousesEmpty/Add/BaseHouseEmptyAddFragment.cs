/*
 * Drives a screen for adding a house-empty record at a location, and works for any record type and
 * its manager. On the first resume it asks the controller for the starting add data and shows that
 * model data as a list of editable properties. Each property change goes to the controller so that
 * dependent rows refresh. Saving first checks the shared view-state map for errors, then sends the
 * model data to the controller and closes the activity with an OK result on success. The location
 * id, load flag, scroll offsets, data and view states are kept across recreation in the
 * saved-state bundle.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Error;
using System.Linq;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using Java.Lang;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add
{
    using System;

    /// <summary>
    /// Subclasses supply the controller and the adapter. GetController runs in OnCreate and
    /// GetAdapter in OnCreateView, so Data is already assigned when the adapter is built.
    /// </summary>
    abstract class BaseHouseEmptyAddFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IHouseEmpty, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        /// <summary>
        /// Stays true until a load finishes without being cancelled, so a load cut off by OnPause
        /// is started again on the next resume.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// -1 means no offsets have been read from the list yet; they are read from the list only
        /// when state is saved.
        /// </summary>
        private int mScrollX = -1, mScrollY = -1;

        protected BaseHouseEmptyController<TData, TDataManager> mController;
        protected BaseHouseEmptyAddAdapter<TData> mAdapter;
        HouseEmptyData<TData> mData;
        string mLocationId;
        bool mIsLoading;
        /// <summary>
        /// Editing state per property key, handed to the adapter and searched for validation errors
        /// before saving.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        public abstract BaseHouseEmptyController<TData, TDataManager> GetController();

        public abstract BaseHouseEmptyAddAdapter<TData> GetAdapter();

        #region UI
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // Setting the current value again does not refresh the progress bar.
                if (mIsLoading == value) return;
                mIsLoading = value;
                UpdateUiLoading();
            }
        }
        public HouseEmptyData<TData> Data
        {
            get => mData;
            set
            {
                if (mData == value) return;
                mData = value;
                // OnCreate assigns Data before any adapter exists, and UpdateUiData allows for
                // that by returning while mAdapter is null.
                UpdateUiData();
            }
        }
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Updates posted while the fragment is not resumed are dropped, and OnResume
                // repeats both refreshes at its end to catch up.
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
                if (!IsResumed) return;
                if (mAdapter == null) return;

                mAdapter.Datas = Data.ModelData;
            });
        }
        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (!IsResumed) return;
                if (mMenuSave == null) return;

                // The save item is enabled only when the controller reports write permission.
                mMenuSave.SetEnabled(mController.HasWritePermission);
            });
        }
        #endregion

        #region lifecyle
        public static Bundle CreateArgument(string locationId)
        {
            var bundle = new Bundle();
            // Uses the same key that OnCreate reads from Arguments on a fresh start.
            bundle.PutString("mLocationId", locationId);
            return bundle;
        }
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mRecyclerView != null)
            {
                // The offsets are read from the live list here because nothing else records them
                // while the user scrolls.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns Data into a string, and OnCreate passes that string back to
            // RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;
            outState.PutString("ViewStates", mViewStates.Serialize());
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = GetController();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mLocationId = savedInstanceState.GetString("mLocationId");
                // This key is written in OnSaveInstanceState, so a form whose first load had not
                // finished is loaded again.
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // A restored fragment starts idle; if the first load never finished, mIsFirstLoad
                // is still true and OnResume starts the load again.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // On a fresh start the location id comes from the arguments built by
                // CreateArgument, and Data stays an empty instance until the controller result
                // arrives.
                mLocationId = Arguments.GetString("mLocationId");
                Data = new HouseEmptyData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            Adapter = mAdapter = GetAdapter();
            // The adapter gets the map restored or created in OnCreate, which OnSaveInstanceState
            // later reads back from the adapter.
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            // Applies the offsets saved in OnSaveInstanceState to the list's children.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this, OnCreateOptionsMenu is not called and the save item never exists.
            HasOptionsMenu = true;

            return view;
        }
        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and removed in OnPause, so each resume adds one
            // subscription of each.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetAddData(mLocationId);
                HandleGetData(result);
                // If OnPause cancels the request, IsCancelled is true, mIsFirstLoad stays true and
                // the next resume loads again. Success or error both set it to false, so an error
                // is not retried.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            UpdateUiData();
            UpdateUiLoading();
        }
        public override void OnPause()
        {
            base.OnPause();

            // Stops controller requests that are still running, such as the first load or a save.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);
            // The item is kept so that OnOptionsItemSelected can match its id and UpdateUiMenuSave
            // can enable it.
            mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save); mMenuSave.SetTitle(Strings.App_Save);
            UpdateUiMenuSave();
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Only the first error found is shown; with two fields in error the user sees one
                // message and nothing is sent.
                var vsError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (vsError != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, vsError.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        #endregion

        #region handle
        protected virtual void HandleAfterPropertyChanged(Data.Property.IObjProperty property)
        {
            // The controller works out from the changed property's id and the current model data
            // which properties are affected, and the adapter refreshes those.
            var ps = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);

            mAdapter.NotifyPropertyChanged(ps);
        }
        #endregion

        #region data
        private void HandleGetData(MilezoEventArgs<HouseEmptyData<TData>> e)
        {
            // Success replaces Data, which refreshes the list through the setter; an error shows
            // an alert; cancellation changes nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                case ResultState.Cancelled:
                    break;
            }
        }

        private async void SetData()
        {
            // Save taps are ignored while a load or save is running, so only one create request is
            // in flight at a time.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;

            MilezoEventArgs r = await mController.CreateData(Data.ModelData);
            HandleSetData(r);

            IsLoading = false;
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Dismiss page
                    if (Activity == null)
                        return;
                    // The OK result with an empty intent tells the calling activity that a record
                    // was created.
                    Activity.SetResult(Result.Ok, new Intent());
                    Activity.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                case ResultState.Cancelled:
                    break;
            }
        }
        #endregion
    }
}
