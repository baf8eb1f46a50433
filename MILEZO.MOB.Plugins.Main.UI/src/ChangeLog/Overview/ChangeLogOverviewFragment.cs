using MILEZO.MOB.Plugins.Main.Core.ChangeLogs;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Controllers.Overview;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI.Common;

namespace MILEZO.MOB.Plugins.Main.UI.ChangeLog.Overview
{
    class ChangeLogOverviewFragment : ActionBarFragment
    {
        #region member variables

        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private TextView mNoDataTextView;

        private ChangeLogOverviewController mController;
        private ChangeLogOverviewAdapter mAdapter;

        //scroll
        int mScrollX = -1, mScrollY = -1;
        #endregion

        #region member variables: properties
        private bool mIsLoading;

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        private List<ChangeLogRecordData> mData;

        public List<ChangeLogRecordData> Data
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

        #region member variables: UI Handling

        private void UpdateUiIsLoading()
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
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                    mNoDataTextView.Visibility = (mData != null && mData.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
                }
            });
        }
        #endregion

        public static ChangeLogOverviewFragment NewInstance()
        {
            ChangeLogOverviewFragment fragment = new ChangeLogOverviewFragment();
            Bundle args = new Bundle();
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
#if DEBUG
            D.LogD("OnSaveInstanceState");
#endif

            //save scroll states
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<ChangeLogOverviewController>();
            ActionBarTitle = mController.Title;

#if DEBUG
            D.LogD("OnCreate");
#endif

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = savedInstanceState.GetString("Data").Deserialize<List<ChangeLogRecordData>>();
            }
            else
            {
                Data = new List<ChangeLogRecordData>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

#if DEBUG
            D.LogD("OnDestroy");
#endif
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
#if DEBUG
            D.LogD("OnCreateView");
#endif

            View view = inflater.Inflate(Resource.Layout.fragment_changelog_overview, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.changelog_overview_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.changelog_overview_progressbar);
            mNoDataTextView = view.FindViewById<TextView>(Resource.Id.changelog_overview_nodata);

            mNoDataTextView.Text = MILEZO.MOB.Core.Resources.Strings.No_Data_Available;

            mAdapter = new ChangeLogOverviewAdapter(mData);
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
#if DEBUG
            D.LogD("OnDestroyView");
#endif

            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
#if DEBUG
            D.LogD("OnResume");
#endif

            mAdapter.ItemRowClicked += HandleOnRowClicked;

            IsLoading = true;
            MilezoEventArgs<List<ChangeLogRecordData>> e = await mController.GetData();
            HandleGetData(e);
            IsLoading = false;

            UpdateUiIsLoading();
            UpdateUiData();
        }

        public override void OnPause()
        {
#if DEBUG
            D.LogD("OnPause");
#endif
            base.OnPause();
            mController.CancelAllRequests();

            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }
        #region events
        private void HandleOnRowClicked(int position)
        {
            string id = Data[position].Id;
            Intent intent = new Intent(Context, typeof(UI.ChangeLog.Detail.ChangeLogDetailActivity));
            intent.PutExtra(UI.ChangeLog.Detail.ChangeLogDetailActivity.BUNDLE_CHANGE_ID, id);
            Context.StartActivity(intent);
        }

        private void HandleGetData(MilezoEventArgs<List<ChangeLogRecordData>> e)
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

        private void HandleOnDataUpdated(MilezoEventArgs<List<ChangeLogRecordData>> args)
        {
            HandleGetData(args);
        }
        #endregion
    }
}
