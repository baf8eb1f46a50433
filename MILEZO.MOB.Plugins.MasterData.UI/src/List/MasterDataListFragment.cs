/*
 * Shows the master data list in a RecyclerView and opens the overview screen for a tapped row. On
 * the first resume, OnResume loads through MasterDataListController, and a successful result goes
 * into the Datas property, whose setter copies the list into the adapter. The IsLoading setter
 * shows or hides the progress bar. OnPause cancels pending controller requests and unhooks the row
 * click handler, which OnResume attaches again. The loading flag, the first-load flag and the list
 * are serialized into the saved state and read back in OnCreate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.Resources;
using Android.Graphics;
using Android.Support.V7.Widget;
using MOB.Common.Data;
using Android.Support.V4.View;
using MILEZO.MOB.Plugins.MasterData.Core.List;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.MOB.Plugins.MasterData.UI.Overview;
using Android.Graphics.Drawables;
using Android.Support.V7.App;

namespace MILEZO.MOB.Plugins.MasterData.UI.List
{
    public class MasterDataListFragment : ActionBarFragment
    {
        private MILEZOProgressBar mProgressBar;

        private RecyclerView mRecyclerView;

        private MasterDataListAdapter mAdapter;

        private MasterDataListController mController;

        private bool mIsLoading;

        /// <summary>
        /// Stays true until a load finishes without being cancelled; OnResume fetches only while it
        /// is true.
        /// </summary>
        private bool mIsFirstLoad = true;

        private List<MasterDataListData> mDatas;

        public override string ActionBarTitle
        {
            get
            {
                return MasterDataStrings.MasterDataList_Title;
            }
        }

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Reacts only to a real change, so setting the same value again posts no UI
                // update.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public List<MasterDataListData> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // Reference comparison: assigning the same list instance does not refresh the
                // adapter even if its contents changed, while a new list does.
                if (mDatas != value)
                {
                    mDatas = value;
                    UpdateUiDatas();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // Skipped unless resumed, which also keeps OnCreate's restore from touching
            // mProgressBar before OnCreateView creates it; OnResume calls both update methods
            // again, so a change made while paused shows on the next resume.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiDatas()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // A null list leaves the adapter's current rows in place instead of clearing
                    // them.
                    if (mDatas != null)
                    {
                        // The adapter keeps its own list, so its rows are replaced by copying the
                        // elements rather than sharing mDatas.
                        mAdapter.Datas.Clear();
                        mAdapter.Datas.AddRange(mDatas);
                        mAdapter.NotifyDataSetChanged();
                    }
                }
            });
        }

        public static MasterDataListFragment NewInstance()
        {
            MasterDataListFragment fragment = new MasterDataListFragment();
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            // The list is stored as a string under "Datas" and turned back into a list with
            // Deserialize in OnCreate, so the keys here and there must match.
            outState.PutString("Datas", Datas.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<MasterDataListController>();

            if (savedInstanceState != null)
            {
                // Restoring through the properties runs their setters, but the UI updates they
                // post do nothing until the fragment is resumed.
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                Datas = savedInstanceState.GetString("Datas").Deserialize<List<MasterDataListData>>();
            }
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
            View view = inflater.Inflate(Resource.Layout.fragment_masterdata_list, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.masterdata_list_progressbar);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.masterdata_list_recyclerview);
            // A new, empty adapter is made for each view; it gets its rows from UpdateUiDatas when
            // OnResume runs.
            mAdapter = new MasterDataListAdapter();
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Because this is async void, the fragment may be paused by the time the await returns.
        /// For example, if the user leaves during the load, OnPause cancels it, mIsFirstLoad stays
        /// true and the next resume loads again.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            if (mIsFirstLoad)
            {
                await GetData();
                // After a pause during the load, the click handler is not attached and the UI is
                // not updated here; the next OnResume does both.
                if (!IsResumed)
                {
                    return;
                }
            }

            // Removing before adding keeps repeated resumes from attaching the handler twice;
            // removing a handler that is not attached does nothing.
            mAdapter.ItemRowClicked -= RecyclerView_ItemRowClicked;
            mAdapter.ItemRowClicked += RecyclerView_ItemRowClicked;
            UpdateUiDatas();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Cancelling here is what lets GetData see a cancelled result and keep mIsFirstLoad
            // set.
            mController.CancelAllRequests();
            mAdapter.ItemRowClicked -= RecyclerView_ItemRowClicked;
        }

        private async Task GetData()
        {
            // Setting IsLoading shows the progress bar only if the fragment is resumed, through
            // UpdateUiLoading.
            IsLoading = true;
            var rs = await mController.GetData();
            HandleOnGetData(rs);

            // Kept only when OnPause cancelled the load. Any other result, including failure,
            // clears it, so a failed load is not retried on the next resume.
            mIsFirstLoad = rs.IsCancelled;
            IsLoading = false;
        }

        private void HandleOnGetData(MilezoEventArgs<List<MasterDataListData>> e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case ResultState.Success:
                    {
                        // Runs on the UI thread; the Datas setter posts one more UI-thread update
                        // that fills the adapter.
                        Datas = e.Data;
                        break;
                    }
                    case ResultState.Error:
                    {
                        // The alert shows the controller's error text from e.ErrData.Message and
                        // leaves the current list in place.
                        this.CreateAndShowAlert(
                            title: Strings.App_Error_Title,
                            message: e.ErrData.Message,
                            positiveText: Strings.App_OK);
                        break;
                    }
                    // Any other state leaves the list unchanged and shows no alert.
                    default:
                        break;
                }
            });
        }

        private void RecyclerView_ItemRowClicked(MasterDataListData data)
        {
            Intent intent = new Intent(this.Context, typeof(MasterDataOverviewActivity));
            // The row's Id becomes the overview screen's resource id extra.
            intent.PutExtra(MasterDataOverviewActivity.BUNDLE_RESOURCE_ID, data.Id);
            StartActivity(intent);
        }
    }
}
