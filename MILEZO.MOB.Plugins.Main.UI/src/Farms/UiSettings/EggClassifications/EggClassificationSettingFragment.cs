/*
 * Drives the egg-classification settings screen. It loads the settings through an
 * EggClassificationSettingController taken from the app container, shows them in an
 * EggClassificationSettingAdapter, and saves them when the Save menu item is chosen. Assigning
 * Data or IsLoading pushes the change to the adapter or progress bar on the UI thread, but only
 * while the fragment is resumed, so OnResume pushes both again. The first-load flag comes from the
 * NewInstance arguments or from saved state, and OnResume keeps fetching data until a load
 * finishes uncancelled. A successful save returns an Ok result and closes the host activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using Android.Runtime;
using MILEZO.MOB.Common;
using MOB.Common.Error;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Plugins.Main.Core.Farms.UiSettings.EggClassifications;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Settings.UiSettingData;
using MOB.Common.Data;
using MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications;
using MILEZO.MOB.Data.Model;
using Android.Content;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.EggClassifications
{
    public class EggClassificationSettingFragment : PropertyEditingFragment
    {
        #region Private Field

        /// <summary>
        /// Scroll offsets saved in OnSaveInstanceState and applied as child offsets when the view
        /// is rebuilt; they stay -1 until a save measures them.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        private IMenuItem mMenuSave;

        private EggClassificationSettingController mController;
        private EggClassificationSettingAdapter mAdapter;

        /// <summary>
        /// True while data still has to be fetched in OnResume.
        /// </summary>
        private bool mIsFirstLoad;
        /// <summary>
        /// Per-row editing states keyed by property Id; they are saved and restored with the
        /// instance state and checked for errors before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        #endregion

        #region UI Field

        private bool mIsLoading;
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // The progress bar is refreshed only when the value changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<EggClassificationSettingData> mData;
        public ModelData<EggClassificationSettingData> Data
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

        #endregion

        #region Update UI Method

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                //Avoid Crash
                if (IsResumed)
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                //Avoid Crash
                if (IsResumed && mAdapter != null)
                    mAdapter.Datas = mData;
            });
        }

        #endregion

        #region Constractor Method

        /// <summary>Fragment の初期化
        /// </summary>
        /// <remarks></remarks>
        public static EggClassificationSettingFragment NewInstance()
        {
            EggClassificationSettingFragment fragment = new EggClassificationSettingFragment();
            Bundle args = new Bundle();
            // A new fragment starts with the first-load flag set, so its first OnResume fetches
            // data.
            args.PutBoolean("mIsFirstLoad", true);
            fragment.Arguments = args;
            return fragment;
        }

        #endregion

        #region Overide Method

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // OnCreate sets Data on both of its paths, so it is not null here; it is stored as a
            // string and deserialized again in OnCreate.
            outState.PutString("Data", Data.Serialize());

            if (mAdapter != null)
            {
                // The adapter's states are taken so that rows edited since creation are kept.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        /// <summary>画面が作成された時の処理（Activity の OnCreate）
        /// </summary>
        /// <param name="savedInstanceState">データ</param>
        /// <remarks></remarks>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = AppState.Instance.Container.GetInstance<EggClassificationSettingController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Requests were cancelled in OnPause, so loading starts cleared.
                IsLoading = false;
                ModelData<EggClassificationSettingData> deserializedData =
                    savedInstanceState.GetString("Data").Deserialize<ModelData<EggClassificationSettingData>>();

                //Load metadata
                deserializedData.Properties = mController.GetPropertiesWithData(deserializedData.Model);

                // This does not reach the adapter yet, since none exists until OnCreateView builds
                // one from mData.
                Data = deserializedData;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                Data = new ModelData<EggClassificationSettingData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>画面の要素が作成された時の処理
        /// </summary>
        /// <param name="inflater">画面要素をインフレートするオブジェクト</param>
        /// <param name="container">画面要素を格納している親要素</param>
        /// <param name="savedInstanceState">データ</param>
        /// <returns>画面レスイアウトのビュー</returns>
        /// <remarks></remarks>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_ui_setting, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.ui_setting_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.ui_setting_recyclerview);

            //Set Adapter
            Adapter = mAdapter = new EggClassificationSettingAdapter(mData);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Restores the offsets saved before re-creation; with no saved state, both are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed so that OnCreateOptionsMenu is called and the Save item appears.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>画面が再開された時の処理（Activity の OnResume）
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override async void OnResume()
        {
            base.OnResume();

            // The handler is attached here and detached in OnPause, so only a resumed fragment
            // handles row clicks.
            mAdapter.RowClicked += HandleRowClick;

            //Avoid multiple calls and async issues on config change
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var data = await mController.GetData();
                HandleGetData(data);
                // A cancelled load leaves the flag set, so the next OnResume tries again; a result
                // that is not cancelled clears it.
                mIsFirstLoad = data.IsCancelled;
                IsLoading = false;
            }

            //Update Ui in case of async error
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Pending controller requests are cancelled whenever the fragment leaves the
            // foreground.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;

        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_ui_setting, menu);

            mMenuSave = menu.FindItem(Resource.Id.ui_setting_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        /// <summary>メニューを選択した時の処理
        /// </summary>
        /// <param name="item">選択したメニュー</param>
        /// <returns>処理を終えたかどうか(True:終える、False:終えない)</returns>
        /// <remarks></remarks>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            //Save
            if (mMenuSave.ItemId == item.ItemId)
            {
                // The first view state with an error blocks saving, and its message is shown;
                // SetData is called only when no state has an error.
                MobErrorInfo error = mViewStates
                          .Where(vs => vs.Value.HasError)
                          .Select(vs => vs.Value.ErrorInfo)
                          .FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }

                // Save is reported as handled whether it saved or showed an error.
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Only Success and Error are handled; any other state leaves Data unchanged and shows
        /// no alert.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<ModelData<EggClassificationSettingData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Assigning Data refreshes the adapter when the fragment is resumed.
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message,
                                       Strings.App_OK);
                    break;
            }
        }


        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // The fragment may already be detached when the save completes, in which case
                    // there is no activity to finish.
                    if (Activity != null)
                    {
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message,Strings.App_OK);
                    break;
            }
        }

        #endregion

        #region API Connectivity

        /// <summary>
        /// As an async void method it is not awaited by its caller; IsLoading keeps the progress
        /// bar visible for the whole request, and HandleSetData runs when the request completes.
        /// </summary>
        private async void SetData()
        {
            IsLoading = true;
           var result = await mController.SetData(Data);
            HandleSetData(result);
            IsLoading = false;  
        }

        #endregion

    }
}
