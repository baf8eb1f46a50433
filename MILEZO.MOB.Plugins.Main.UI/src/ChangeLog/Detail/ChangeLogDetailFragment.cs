using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Controllers.Detail;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.ChangeLog.Detail
{
    public class ChangeLogDetailFragment : PropertyEditingFragment
    {
        #region member variables

        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

        //If the fragment is created from a list, we will be pass the id required to search for the changelog detail
        private string mChangeId;

        private bool mIsFirstLoad = true;

        private int mScrollX = -1, mScrollY = -1;

        //menu
        IMenuItem mMenuRetry;

        //controller
        ChangeLogDetailController mController;
        
        ChangeLogDetailAdapter mAdapter;

        //Saving background states
        Dictionary<string, PropertyEditingState> mViewStates;
        #endregion

        #region properties
        private bool mIsLoading;

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<ChangeLogRecordData> mData;

        public ModelData<ChangeLogRecordData> Data
        {
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
            get { return mData; }
        }

        #endregion

        #region UI Handle
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;

                    UpdateUiMenu();
                }
            });
        }

        private void UpdateUiMenu()
        {
            if(mMenuRetry != null && mData != null && mData.Model != null)
            {
                mMenuRetry.SetVisible(mData.Model.Status == ChangesStatus.Failed);
            }
        }
        #endregion

        #region serialization
        public static ChangeLogDetailFragment NewInstance(string changeId)
        {
            ChangeLogDetailFragment fragment = new ChangeLogDetailFragment();
            Bundle args = new Bundle();
            args.PutString("mChangeId", changeId);
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

#if DEBUG
            D.LogD("OnSaveInstanceState");
#endif

            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mChangeId", mChangeId);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);

            outState.PutString("Data", Data.Serialize());

            //retrieve all view states
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<ChangeLogDetailController>();
            
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mChangeId = savedInstanceState.GetString("mChangeId");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                IsLoading = false;
                var res = savedInstanceState.GetString("Data").Deserialize<ModelData<ChangeLogRecordData>>();
                res.Properties = mController.GetPropertiesWithData(res.Model);
                Data = res;
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mChangeId = Arguments.GetString("mChangeId");
                Data = new ModelData<ChangeLogRecordData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

#if DEBUG
            D.LogD("OnDestroy");
#endif
        }
        #endregion

        #region fragment lifecycle methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
#if DEBUG
            D.LogD("OnCreateView");
#endif

            var view = inflater.Inflate(Resource.Layout.fragment_changelog_detail, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.changelog_detail_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.changelog_detail_progressbar);

            Adapter = mAdapter = new ChangeLogDetailAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;
            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

#if DEBUG
            D.LogD("OnDestroyView");
#endif
        }

        public override async void OnResume()
        {
            base.OnResume();

#if DEBUG
            D.LogD("OnResume");
#endif

            mAdapter.RowClicked += HandleRowClicked;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                MilezoEventArgs<ModelData<ChangeLogRecordData>> args = await mController.GetData(mChangeId);
                HandleGetData(args);

                mIsFirstLoad = args.IsCancelled;
                IsLoading = false;
            }

            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

#if DEBUG
            D.LogD("OnPause");
#endif

            mAdapter.RowClicked -= HandleRowClicked;
            mController.CancelAllRequests();
        }
        #endregion

        #region toolbar menu

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_changelog_detail, menu);

            mMenuRetry = menu.FindItem(Resource.Id.changelog_detail_menu_retry);
            mMenuRetry.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Retry);

            UpdateUiMenu();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuRetry.ItemId == item.ItemId)
            {
                RetryData().Forget();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion

        #region handle saving

        private async Task RetryData()
        {
            IsLoading = true;

            MilezoEventArgs<ModelData<ChangeLogRecordData>> args = await mController.Retry(mChangeId);
            HandleGetData(args);

            IsLoading = false;
        }
        #endregion

        #region events
        private void HandleOnDataUpdated(MilezoEventArgs<ModelData<ChangeLogRecordData>> e)
        {
            HandleGetData(e);
        }

        private void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            HandleRowClick(position, type, property);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<ChangeLogRecordData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Cancelled:
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }
        #endregion
    }
}
