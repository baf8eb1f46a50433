/*
 * Edits the dead-reason UI settings. The controller supplies and saves the data, the adapter shows
 * it as editable property rows, and the save menu item checks the rows' editing states for errors
 * before sending the data back. The data is fetched on first resume. Data, scroll offsets, the
 * first-load flag and editing states go into the saved-instance bundle and are read back in
 * OnCreate, so a re-created fragment keeps its edits without a new fetch. UpdateUiData and
 * UpdateUiLoading touch views only while the fragment is resumed, and OnResume calls both to catch
 * up. A successful save finishes the hosting activity with Result.Ok.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons;
using MILEZO.MOB.Plugins.Main.Core.Farms.UiSettings.DeadReasons;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.DeadReasons
{
    public class DeadReasonSettingFragment : PropertyEditingFragment
    {
        #region Fields - Private

        /// <summary>
        /// Scroll offsets captured in OnSaveInstanceState and applied to the list's children in
        /// OnCreateView; they stay -1 until a save happens.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        #endregion
        #region Fields - Private

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        private DeadReasonSettingController mController;
        private DeadReasonSettingAdapter mAdapter;

        /// <summary>
        /// True until a fetch finishes without being cancelled. It comes from the arguments set by
        /// NewInstance, or from the saved state after re-creation.
        /// </summary>
        private bool mIsFirstLoad;
        /// <summary>
        /// Per-property editing states, shared by reference with the adapter; saving looks here for
        /// errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        private bool mIsLoading;

        private ModelData<DeadReasonSettingData> mData;
        #endregion

        #region Properties

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change triggers UI work.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public ModelData<DeadReasonSettingData> Data
        {
            get { return mData; }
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

        #region Methods - Private

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Views can be touched only while the fragment is resumed; OnResume runs this
                // again, so a change made earlier is not lost.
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
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }
        #endregion

        #region Methods - Public, New Instance

        //IMPORTANT: do not define fragment constructors when you expect to build / rebuild!  Android will not be able to invoke your special constructor.

        public static DeadReasonSettingFragment NewInstance()
        {
            DeadReasonSettingFragment f = new DeadReasonSettingFragment();
            Bundle args = new Bundle();
            args.PutBoolean("mIsFirstLoad", true);
            f.Arguments = args;
            return f;
        }

        #endregion

        #region Methods - Fragment Overrides


        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            //save the scroll position values so that they can persist on rebuild (as when screen rotates).
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);

            outState.PutString("Data", mData.Serialize());

            if (mAdapter != null)
            {
                // The adapter's states are read back so that edits made since the last save are
                // included; without an adapter, the states restored in OnCreate are written again.
                mViewStates = mAdapter.ViewStates; //current state of the adapter
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<DeadReasonSettingController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // A load that was running when the state was saved is not continued; mIsFirstLoad
                // decides whether OnResume fetches again.
                IsLoading = false;

                var count = savedInstanceState.GetString("Data").Deserialize<ModelData<DeadReasonSettingData>>();
                // The controller rebuilds the properties from the deserialized Model instead of
                // relying on the serialized property list.
                count.Properties = mController.GetPropertiesWithData(count.Model);
                Data = count;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                Data = new ModelData<DeadReasonSettingData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_ui_setting, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.ui_setting_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.ui_setting_recyclerview);

            // The adapter gets the current data and the same view-state dictionary, so restored
            // edits and errors show up again in the rows.
            Adapter = mAdapter = new DeadReasonSettingAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;
            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so clicks are handled only while resumed and
            // the handler is never attached twice.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var data = await mController.GetData();
                HandleGetData(data);
                // A cancelled fetch, such as one stopped by CancelAllRequests in OnPause, leaves
                // the flag set, so the next resume fetches again.
                mIsFirstLoad = data.IsCancelled;
                IsLoading = false;
            }

            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Stops controller requests that would otherwise finish after the fragment has left
            // the screen.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
        }
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_ui_setting, menu);
            mMenuSave = menu.FindItem(Resource.Id.ui_setting_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                //Check for the errors in Viewstates
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK, null, null, null, null, null, null);
                }
                else
                {
                    SetData();
                }

                // The save item is always consumed here, whether or not an error was shown.
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<DeadReasonSettingData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    // On error Data is left unchanged, so the list keeps what it already showed.
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Activity can be null if the fragment was detached while the save was
                    // awaited.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null, null, null, null, null); break;
            }
        }

       

        private async void SetData()
        {
            // The progress bar stays visible for the whole await; on an error result an alert is
            // shown and the screen stays open.
            IsLoading = true;
            var result = await mController.SetData(Data);
            HandleSetData(result);
            IsLoading = false;
        }
        #endregion
    }
}
