/*
 * Hosts the farm edit list. On the first resume it loads farms through FarmSelectionController and
 * hands them to the adapter, which reports deletions and reorders back here; any change enables
 * the Done menu item. Saving sends the shared FarmInfo and the deleted ids to the controller, asks
 * for confirmation first when farms were deleted, and tells the host activity on success. Farms,
 * dirty ids, BFN ids, deleted ids and the loading flags go into the saved-state bundle, and are
 * rebuilt through PopulatePropertiesData when the fragment is re-created. The IsLoading, IsDirty
 * and FarmListItems setters push changes to the UI thread only while resumed, so OnResume applies
 * all three again.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Plugins.Main.Core.Farms.Selection;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Selection
{
    public class FarmEditSelectionFragment : ActionBarFragment, IOnStartDragListener, FarmEditSelectionAdapter.IOnFarmChangedListener
    {
        public override string ActionBarTitle => MainStrings.FarmEdit_Title;

        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        ItemTouchHelper mItemTouchHelper;
        FarmEditSelectionAdapter mAdapter;
        FarmSelectionController mController;
        IMenuItem mMenuEdit;

        IFarmEditSelectionListener mListener;

        /// <summary>
        /// Holds the ids of farms removed from the list, in the order they were removed. It is sent
        /// with the save, and a non-empty list triggers the delete confirmation.
        /// </summary>
        List<string> mDeletedFarmList;

        bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The setter only acts when the value changes, so setting the same value does not
                // refresh the progress bar.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        bool mIsDirty;
        public bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                if (mIsDirty != value)
                {
                    mIsDirty = value;
                    UpdateUiSaveButton();
                }
            }
        }

        FarmInfo mFarmListItems;
        public FarmInfo FarmListItems {
            get { return mFarmListItems; }
            set
            {
                // This compares references, so assigning the same FarmInfo again does not refresh
                // the list. That is fine here because the adapter edits this same instance in
                // place.
                if(mFarmListItems != value)
                {
                    mFarmListItems = value;
                    UpdateUiAdapterItems();
                }
            }
        }

        #region UI Update

        private void UpdateUiLoading()
        {
            // RunOnUiThread lets these updates be called from async continuations. The IsResumed
            // check drops them while paused, and OnResume applies them again.
            RunOnUiThread(() =>
            {
                if(IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiAdapterItems()
        {
            RunOnUiThread(() =>
            {
                if(IsResumed)
                {
                    // The adapter and the fragment share one FarmInfo object, so removals, swaps
                    // and dirty ids made in the adapter are already part of FarmListItems when it
                    // is saved.
                    mAdapter.Datas = mFarmListItems;
                    mAdapter.NotifyDataSetChanged();
                }
            });
        }

        private void UpdateUiSaveButton()
        {
            RunOnUiThread(() =>
            {
                if(IsResumed)
                {
                    // mMenuEdit stays null until the options menu is created, which only happens
                    // for users with the create/delete permission.
                    if (mMenuEdit != null)
                    {
                        mMenuEdit.SetEnabled(mIsDirty);
                    }
                }
            });
        }

        #endregion


        #region Lifecycle

        public static FarmEditSelectionFragment NewInstance()
        {
            var fragment = new FarmEditSelectionFragment() { Arguments = new Bundle() };
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutBoolean("IsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsDirty", IsDirty);

            // The Obj of every property is collected, then Distinct drops repeats using Farm's
            // equality while keeping first-seen order. This way the saved list follows the current
            // display order.
            var farmLists = FarmListItems.FarmData.SelectMany(p => p.Select(t => t.Obj)).Distinct().ToList();
            var dirtyList = FarmListItems.FarmDirtyIdList;

            // These keys must match the ones read back in OnCreate.
            outState.PutString("AllFarms", farmLists.Serialize());
            outState.PutString("AllDirtyFarms", dirtyList.Serialize());
            outState.PutString("ConnectedBFNFarms", FarmListItems.FarmHasConnectedBFN.Serialize());
            outState.PutString("DeletedFarms", mDeletedFarmList.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Both collections are created before any load, so saving state and binding the
            // adapter never meet null.
            mFarmListItems = new FarmInfo();
            mDeletedFarmList = new List<string>();
            mController = AppState.Instance.Container.GetInstance<FarmSelectionController>();

            if (savedInstanceState != null)
            {
                // These setters would normally update the UI, but here the update is skipped
                // because the fragment is not resumed yet and the adapter does not exist until
                // OnCreateView.
                IsLoading = false;
                mIsFirstLoad = savedInstanceState.GetBoolean("IsFirstLoad");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");

                var farmLists = savedInstanceState.GetString("AllFarms").Deserialize<List<Farm>>();
                var dirtyList = savedInstanceState.GetString("AllDirtyFarms").Deserialize<List<string>>();
                var connectedBFNList = savedInstanceState.GetString("ConnectedBFNFarms").Deserialize<List<string>>();
                mDeletedFarmList = savedInstanceState.GetString("DeletedFarms").Deserialize<List<string>>();

                // The property groups are rebuilt from the saved farms instead of being fetched
                // again. Because mIsFirstLoad was restored, a load that already finished is not
                // repeated.
                FarmListItems = mController.PopulatePropertiesData(farmLists, connectedBFNList, dirtyList);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);



            // If the host activity does not implement the interface, mListener stays null and a
            // successful save is not reported to it.
            mListener = context as IFarmEditSelectionListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_farmedit, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.FarmEdit_ProgressBar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.FarmEdit_RecyclerView);

            // The fragment passes itself both as the drag-start listener and as the farm-change
            // listener.
            mAdapter = new FarmEditSelectionAdapter(this, this, AppState.Instance.Container.GetInstance<Data.Settings.ApplicationSettings>());
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

            SetRecyclerViewHeightBasedOnChildren(mRecyclerView, mAdapter);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // The callback wraps the adapter so that touch-helper moves reach OnItemMove.
            ItemTouchHelper.Callback callback = new SimpleItemTouchHelperCallback(mAdapter);
            mItemTouchHelper = new ItemTouchHelper(callback);
            mItemTouchHelper.AttachToRecyclerView(mRecyclerView);

            // This is required for OnCreateOptionsMenu to be called.
            HasOptionsMenu = true;

            return view;
        }


        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        bool mIsFirstLoad = true;
        /// <summary>
        /// OnResume is async void, so the load is awaited inside it. The three updates then push
        /// the current state, including any changes that were skipped while the fragment was not
        /// resumed.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            if (mIsFirstLoad)
            {
                await GetFarm();
            }

            UpdateUiAdapterItems();
            UpdateUiSaveButton();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // A load that is cancelled here comes back as cancelled, which leaves mIsFirstLoad set
            // so the next resume fetches again.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without the CREATE_DELETE_FARM permission no menu is created, mMenuEdit stays null,
            // and nothing can be saved from this screen.
            if (Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.CREATE_DELETE_FARM))
            {
                inflater.Inflate(Resource.Layout.fragment_farmedit_menu, menu);
                mMenuEdit = menu.FindItem(Resource.Id.FarmEdit_Menu_Save);
                mMenuEdit.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Done);
                // This applies the current dirty state, so Done stays disabled until something has
                // changed.
                UpdateUiSaveButton();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuEdit != null && mMenuEdit.ItemId == item.ItemId)
            {
                // When farms were deleted, the save only runs from the dialog's OK button.
                // Cancelling leaves both the deletions and the list unchanged.
                if (mDeletedFarmList.Count > 0)
                {
                    EventHandler<DialogClickEventArgs> okListener = (ss, ee) =>
                    {
                        SaveFarmData();
                    };

                    CreateAndShowAlert(MainStrings.FarmEdit_ConfirmDelete_Title, MainStrings.FarmEdit_ConfirmDelete_Message, MILEZO.MOB.Core.Resources.Strings.App_OK, okListener, MILEZO.MOB.Core.Resources.Strings.App_Cancel);
                }
                else
                {
                    SaveFarmData();
                }
            }

            // The base handler is called for every item, including the save item.
            return base.OnOptionsItemSelected(item);
        }

        #endregion


        /// <summary>
        /// The loading indicator is shown while the save is awaited. On failure the error message
        /// is shown and the edited state is kept.
        /// </summary>
        public async void SaveFarmData()
        {
            IsLoading = true;

            var result = await mController.SaveFarmData(FarmListItems, mDeletedFarmList);
            if (result.IsSuccess)
            {
                mListener?.FarmEditSelectionSaveClicked(this, EventArgs.Empty);
            }
            else
            {
                CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, result.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
            }

            IsLoading = false;
        }

        private async Task GetFarm()
        {
            IsLoading = true;

            var result = await mController.GetFarm();
            HandleOnGetFarm(result);
            // Cleared even when the load fails, so a failed load is not retried on the next resume;
            // kept when the load was cancelled at pause, so the next resume fetches again.
            mIsFirstLoad = result.IsCancelled;

            IsLoading = false;
        }

        private void HandleOnGetFarm(MilezoEventArgs<FarmInfo> e)
        {
            // A successful load replaces FarmListItems, and through its setter refreshes the
            // adapter. An error shows an alert, and any other state is ignored.
            RunOnUiThread(() =>
            {
                switch(e.State)
                {
                    case global::MOB.Common.Data.ResultState.Success:
                        FarmListItems = e.Data;
                        break;

                    case global::MOB.Common.Data.ResultState.Error:
                        CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                        break;
                }
            });
        }


        #region IOnStartDragListener, FarmEditSelectionAdapter.IOnFarmChangedListener

        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            // Only holders that implement IItemTouchHelperViewHolder can start a drag, and
            // ItemHolder does.
            if(viewHolder is IItemTouchHelperViewHolder)
            {
                mItemTouchHelper.StartDrag(viewHolder);
            }
        }

        public void FarmDeleted(string objId)
        {
            // Each deletion is added to the list, and setting IsDirty enables the Done item.
            mDeletedFarmList.Add(objId);
            IsDirty = true;
        }

        public void FarmReorder()
        {
            IsDirty = true;
        }

        #endregion





        #region Internal

        /// <summary>
        /// The host activity implements this to be told when a save has succeeded.
        /// </summary>
        internal interface IFarmEditSelectionListener
        {
            void FarmEditSelectionSaveClicked(object sender, EventArgs e);
        }

        #endregion
    }
}
