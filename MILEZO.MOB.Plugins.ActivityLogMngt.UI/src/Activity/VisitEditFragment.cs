/*
 * Edits one farm visit as a scrollable property list. The id comes from the fragment arguments; on
 * the first resume VisitEditController loads the data asynchronously, and the Data setter pushes
 * it into VisitEditAdapter. Edits reported by the adapter set IsDirty, which enables the Save menu
 * item. Save first checks the per-property view states for errors, and Delete asks for
 * confirmation; both close the activity with Result.Ok on success. Loaded data, scroll offsets,
 * flags and view states go into the instance state, so recreation does not load again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Util;
using SimpleInjector;
using Android.Content;
using Android.App;
using Android.Support.V7.Widget;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Farms;
using MOB.Common.Data;
using MOB.Common;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MOB.Common.Error;
using MILEZO.MOB.UI.Property.UI;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    public class VisitEditFragment : PropertyEditingFragment
    {
        #region --- Variables ---

        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;

        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;

        /// <summary>
        /// Decides whether OnResume fetches from the controller; it stays true after a cancelled
        /// load so the next resume retries.
        /// </summary>
        bool mIsFirstLoad = true;
        /// <summary>
        /// Holds -1 until OnSaveInstanceState captures a real scroll offset.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        string mId;

        VisitEditController mController;

        VisitEditAdapter mAdapter;
        /// <summary>
        /// Editing state per property, handed to the adapter in OnCreateView and read back from it
        /// when state is saved; SetData looks here for validation errors.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        #endregion

        #region --- Properties ---

        #region Loading

        bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The UI is refreshed only when the value actually changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }
        #endregion

        #region Data

        ModelData<FarmVisit> mData;

        public ModelData<FarmVisit> Data
        {
            get { return mData; }
            set
            {
                // Reference comparison, so only a different ModelData instance reaches the
                // adapter.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }
        #endregion

        #region IsDirty

        bool mIsDirty;

        bool IsDirty
        {
            get { return mIsDirty; }
            // Unlike the other setters, it refreshes the Save item even when the value is
            // unchanged.
            set
            {
                mIsDirty = value;

                UpdateUiMenuSave();
            }
        }
        #endregion

        #endregion

        #region --- Update UI ---

        void UpdateUiLoading()
        {
            // Posted with RunOnUiThread so it can be called from any thread. Nothing happens while
            // the fragment is not resumed, because OnResume runs all three updates again.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // mAdapter is null before OnCreateView; in that case the adapter receives mData
                // through its constructor instead.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;                    
                }
            });
        }

        void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuSave != null)
                {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }
        #endregion

        #region --- New Instance ---

        public static VisitEditFragment NewInstance(string id)
        {
            var f = new VisitEditFragment();

            var b = new Bundle();
            // The id goes into Arguments so it survives fragment recreation; OnCreate reads it
            // back under the same key.
            b.PutString("mId", id);

            f.Arguments = b;

            return f;
        }

        #endregion

        #region --- Save State ---

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are captured only while a view exists; otherwise the last stored values, or
            // -1, are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // OnCreate deserializes this string and then rebuilds Properties from the model
            // through the controller.
            outState.PutString("Data", Data.Serialize());
            if (mAdapter != null)
            {
                // Uses the adapter's current states when a view exists; otherwise it saves the
                // states restored or created in OnCreate.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        #endregion

        #region --- Lifecycle ---

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved before state is restored, because restoring calls GetPropertiesWithData.
            mController = AppState.Instance.Container.GetInstance<VisitEditController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // The saved IsLoading is ignored and loading is forced off; the restored
                // mIsFirstLoad decides whether OnResume fetches again.
                IsLoading = false;
                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<FarmVisit>>();
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // Fresh start: the data stays empty until OnResume loads it, and there are no view
                // states yet.
                mId = Arguments.GetString("mId");

                Data = new ModelData<FarmVisit>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_farm_activity, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.farm_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_activity_progressbar);

            // Also stored in the base fragment's Adapter property. mData may still be the empty
            // placeholder at this point.
            Adapter = mAdapter = new VisitEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Reapplies the saved scroll offsets by shifting the child views.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            //Permission fix for view mode
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY);

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }
        
        /// <summary>
        /// async void: the lifecycle call returns at the await, and the rest runs once GetData
        /// completes.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Attached here and detached in OnPause, so the handlers fire only while the fragment
            // is resumed.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;

            if (mIsFirstLoad == true)
            {
                IsLoading = true;

                var result = await mController.GetData(mId);
                HandleGetData(result);
                
                // A cancelled result, for example when OnPause cancels a load in progress, leaves
                // mIsFirstLoad true so the next resume reloads; any other result clears it.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // All three parts are refreshed because updates made while the fragment was not
            // resumed were skipped.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;

            // Cancels outstanding controller requests when the fragment leaves the foreground.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            //Permission fix for view mode
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_farm_activity_edit, menu);
                // Both items are kept so OnOptionsItemSelected can compare ids and the Save item
                // can be enabled or disabled.
                mMenuSave = menu.FindItem(Resource.Id.farm_activity_menu_save).SetTitle(Strings.App_Save);
                mMenuDelete = menu.FindItem(Resource.Id.farm_activity_menu_delete).SetTitle(Strings.App_Delete);

                // Applies the current IsDirty, since the menu may be created after the flag was
                // set.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Matches by item id against the stored items; any other id falls through to the base
            // handler.
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();

                return true;
            }
            else if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        
        #endregion

        #region --- Event Handlers ---

        void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // Any dirty notification sets IsDirty to true, which enables Save.
            IsDirty = true;
        }

        void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            HandleRowClick(position, type, property);
        }
        #endregion

        #region --- Rest ---

        void HandleGetData(MilezoEventArgs<ModelData<FarmVisit>> e)
        {
            // Only Success and Error are handled; any other state leaves Data unchanged and shows
            // nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

                    break;
            }
        }

        void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Activity is null once the fragment is detached; in that case nothing is
                    // finished and no result is set.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

                    break;
            }
        }

        void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                // Same outcome as a successful save: the caller receives Result.Ok and the screen
                // closes.
                case ResultState.Success:
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // Only the first error in the dictionary's enumeration is shown. With two invalid
            // fields, one message appears and nothing is sent to the controller.
            var firstError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

            if (firstError != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK);
            }
            else
            {
                IsLoading = true;

                // Sends mData as edited, with the progress bar shown for the duration of the
                // await.
                var resutl = await mController.SetData(mData);
                HandleSetData(resutl);

                IsLoading = false;
            }
        }

        private void DeleteData()
        {
            // The delete request is sent only from this handler, which is passed as the OK action
            // of the confirmation dialog.
            EventHandler<Android.Content.DialogClickEventArgs> ok = async (s, e) =>
            {
                IsLoading = true;

                // Deletes by the loaded model's id.
                var result = await mController.DeleteData(mData.Model.Id);
                HandleRemoveData(result);

                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, ok, Strings.App_Cancel);
        }

        #endregion
    }
}
