/*
 * Lists the master-data records of one resource type in a RecyclerView and opens a detail activity
 * for a tapped row or for the add button. OnCreate resolves the controller for the resource id
 * through MasterDataControllerHelper, taking the id from the arguments or from saved state; saved
 * state also restores the scroll offsets, the loading flag and the serialized data. OnResume wires
 * the events, awaits the controller's overview data and pushes it to the adapter, while OnPause
 * cancels controller requests and unwires the events. The IsLoading and Data setters redraw the UI
 * only when the value changes and only while the fragment is resumed.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;
using Android.Support.Design.Widget;

using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Plugins.MasterData.Core;
using MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit;

namespace MILEZO.MOB.Plugins.MasterData.UI.Overview
{
    class MasterDataOverviewFragment : MILEZO.MOB.UI.ActionBarFragment
    {
        #region UI controls
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private FloatingActionButton mFabAdd;
        private MILEZO.MOB.UI.Widget.TextView mNoDataTextView;
        private IMenuItem mMenuEdit;
        #endregion

        #region Class variables
        private string mResourceId;
        private IMasterDataController mController;
        private MasterDataOverviewAdapter mAdapter;

        /// <summary>
        /// Scroll offsets in pixels; they stay -1 until OnSaveInstanceState measures the
        /// RecyclerView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Comparing first means assigning the same value again posts no further UI update.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }
        private List<MasterDataOverviewData> mData;
        public List<MasterDataOverviewData> Data
        {
            get { return mData; }
            set
            {
                // This is a reference comparison, so changing the contents of the same list, or
                // assigning the same list again, does not refresh the UI.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }
        #endregion Class variables

        void UpdateUiIsLoading()
        {
            // The update is posted to the UI thread because the setter can run after an await. The
            // IsResumed check skips it before OnResume, when the views may not be ready.
            RunOnUiThread(delegate ()
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }
        void UpdateUiData()
        {
            RunOnUiThread(delegate ()
            {
                if (IsResumed)
                {
                    if (null != mAdapter)
                    {
                        mAdapter.Datas = Data != null ? Data : null;
                    }

                    // A null or empty list shows the no-data text: zero records make it Visible,
                    // and three records make it Gone.
                    mNoDataTextView.Visibility = (Data != null && Data.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
                }
            });
        }

        #region Fragment methods
        public static MasterDataOverviewFragment NewInstance(string resourceId)
        {
            MasterDataOverviewFragment fragment = new MasterDataOverviewFragment();

            Bundle args = new Bundle();
            // This key must match the one OnCreate reads from Arguments.
            args.PutString("mResourceId", resourceId);
            args.PutBoolean("mIsFirstLoad", true);

            fragment.Arguments = args;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            //  Save scroll status
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            // When mRecyclerView is null, the last known offsets are saved instead, which start
            // out as -1.
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mResourceId", mResourceId);

            outState.PutBoolean("IsLoading", IsLoading);
            // The controller serializes Data into a string, and OnCreate has the controller
            // resolved for the same resource id restore it.
            outState.PutString("Data", mController.SaveInstanceState(Data));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //----------------------

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mResourceId = savedInstanceState.GetString("mResourceId");

                // The setter's UI update is skipped here because the fragment isn't resumed yet;
                // OnResume redraws explicitly.
                IsLoading = savedInstanceState.GetBoolean("IsLoading");

                // The controller has to be resolved before Data is restored, because it
                // deserializes the saved string.
                MasterDataControllerHelper helper = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<MasterDataControllerHelper>();
                mController = helper.GetController(mResourceId);

                //  Restore state
                mController.RestoreInstanceState(savedInstanceState.GetString("Data"), out List<MasterDataOverviewData> datas);
                Data = datas;
            }
            else
            {
                // On a fresh start the list begins empty until OnResume loads the data.
                mResourceId = Arguments.GetString("mResourceId");
                Data = new List<MasterDataOverviewData>();

                MasterDataControllerHelper helper = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<MasterDataControllerHelper>();
                mController = helper.GetController(mResourceId);
            }

            // Both branches assign mController, so the title can be read here.
            ActionBarTitle = mController.Title;
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }
        public override void OnDetach()
        {
            base.OnDetach();
        }





        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.fragment_masterdata_overview, null);

            mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.masterdata_overview_recyclerview);
            mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.masterdata_overview_progressbar);
            mFabAdd = root.FindViewById<FloatingActionButton>(Resource.Id.masterdata_overview_btn_fabadd);
            mNoDataTextView = root.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.masterdata_overview_nodata);
            mNoDataTextView.Text = MILEZO.MOB.Core.Resources.Strings.No_Data_Available;

            // The adapter receives the list set in OnCreate, which is either restored or empty.
            mAdapter = new MasterDataOverviewAdapter(mResourceId, mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            // Shifts the children by the offsets read in OnCreate.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            //  Permission access
            mFabAdd.Visibility = MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_MASTERDATA) ? ViewStates.Visible : ViewStates.Gone;

            return root;
        }
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public async override void OnResume()
        {
            base.OnResume();

            //--------------------
            mFabAdd.Click += FabAdd_Click;
            // Handlers are attached on resume and removed in OnPause, so each resume adds only one
            // subscription.
            mAdapter.RowClicked += Adapter_RowClicked;

            //----------------
            IsLoading = true;
            // The progress bar stays visible while the controller's request is awaited.
            MilezoEventArgs<List<MasterDataOverviewData>> e = await mController.GetOverviewData();
            HandleGetData(e);
            IsLoading = false;

            //------------------------
            UpdateUiIsLoading();
            // This explicit refresh covers values that were set while the fragment wasn't resumed,
            // such as Data restored in OnCreate, and cases where the setter saw no change.
            UpdateUiData();
        }

        public override void OnPause()
        {
            base.OnPause();

            //---------------
            IObjectSelectionController objectController = this.mController as IObjectSelectionController;
            // Pending controller requests are cancelled so their results don't arrive at a paused
            // fragment.
            objectController.CancelAllRequests();

            //--------------------
            mAdapter.RowClicked -= Adapter_RowClicked;
            mFabAdd.Click -= FabAdd_Click;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_masterdata_overview, menu);

            mMenuEdit = menu.FindItem(Resource.Id.masterdata_overview_menu_edit);
            // The edit item's title is replaced with the localized string.
            mMenuEdit.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Edit);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The edit item is reported as handled and does nothing further; other items go to the
            // base handler.
            if (mMenuEdit.ItemId == item.ItemId)
            {
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        #endregion Fragment methods


        #region Helper methods
        private void HandleOnDataUpdated(MilezoEventArgs<List<MasterDataOverviewData>> e)
        {
            Data = e.Data;
        }
        #endregion Helper methods

        #region Events handler methods
        private void Adapter_RowClicked(int position, MasterDataOverviewData property)
        {
            // Guards against a null list and against a position past the end; for example,
            // position 5 with 5 items is ignored.
            if (Data != null)
            {
                if (Data.Count > position)
                {
                    MasterDataOverviewData md = Data[position];

                    //--------------------
                    var intent = new Intent(this.Context, typeof(MasterDataDetailActivity));
                    // The detail activity receives the resource type and the clicked row's Id.
                    intent.PutExtra(MasterDataDetailActivity.BUNDLE_RESOURCE_ID, this.mResourceId);
                    intent.PutExtra(MasterDataDetailActivity.BUNDLE_ID, md.Id);

                    StartActivity(intent);
                }
            }
        }
        #endregion Events handler methods

        #region Storage events handler methods
        private void FabAdd_Click(Object sender, EventArgs e)
        {
            // Unlike a row click, no BUNDLE_ID is passed, so the detail activity receives only the
            // resource type.
            var intent = new Intent(this.Context, typeof(MasterDataDetailActivity));
            intent.PutExtra(MasterDataDetailActivity.BUNDLE_RESOURCE_ID, this.mResourceId);

            StartActivity(intent);
        }
        #endregion

        #region UI Events Handler
        private void HandleGetData(MilezoEventArgs<List<MasterDataOverviewData>> e)
        {
            switch (e.State)
            {
                // Success replaces Data, Error shows an alert with the error message and keeps the
                // current Data, and other states change nothing.
                case global::MOB.Common.Data.ResultState.Success:
                    this.Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                    break;
            }
        }

        #endregion UI Events Handler
    }
}
