/*
 * Shows one cleaning-drinking-system record as a list of editable properties, and lets the user
 * save or delete it through the controller. OnCreate gets the id, data, dirty flag and per-row
 * view states either from the saved bundle or from fresh defaults. OnCreateView builds the adapter
 * around that data, and OnResume hooks the adapter events and, on the first load, fetches the
 * record by id. The IsLoading, Data and IsDirty setters each push their change to the progress
 * bar, the adapter or the Save item on the UI thread, but only while the fragment is resumed, so
 * OnResume repeats all three updates to catch changes made while paused. A successful save or
 * delete finishes the activity with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Houses.Core.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

using MOB.Common.Data;
using Common = MOB.Common;


namespace MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems
{
    public class CleaningDrinkingSystemEditFragment : PropertyEditingFragment
    {
        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;

        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;

        /// <summary>
        /// Stays true until a fetch completes without being cancelled, and is saved in the bundle
        /// so a recreated fragment does not fetch data it has already restored.
        /// </summary>
        bool mIsFirstLoad = true;

        /// <summary>
        /// Scroll offsets start at -1 and are set in OnSaveInstanceState; OnCreateView applies them
        /// as child offsets when the view is rebuilt.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        string mId;

        CleaningDrinkingSystemEditController mController;

        CleaningDrinkingSystemEditAdapter mAdapter;

        /// <summary>
        /// Per-row editing state keyed by string, given to the adapter; SetData checks it for
        /// errors before saving, and it is serialized with the instance state.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates;

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change refreshes the progress bar.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }
        bool mIsLoading;

        public ModelData<LocationCleaningDrinkingSystem> Data
        {
            get
            {
                return mData;
            }
            set
            {
                // Compared by reference, so assigning the same instance again does not push it to
                // the adapter.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }
        ModelData<LocationCleaningDrinkingSystem> mData;

        bool IsDirty
        {
            get
            {
                return mIsDirty;
            }
            set
            {
                // Unlike the other two setters, this refreshes the Save item on every assignment,
                // even when the value is unchanged.
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }
        bool mIsDirty;

        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Before the fragment is resumed the change is not shown; OnResume calls this
                // again so the bar catches up.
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
                if (IsResumed && mAdapter != null)
                {
                    // The adapter replaces its data and redraws the property rows from the new
                    // object.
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

        #region Fragment Lifecycle

        public static CleaningDrinkingSystemEditFragment NewInstance(string id)
        {
            var fragment = new CleaningDrinkingSystemEditFragment();

            var b = new Bundle();
            // The id travels in the arguments bundle; OnCreate reads it from there only when there
            // is no saved state.
            b.PutString("mId", id);
            fragment.Arguments = b;

            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                // Offsets are measured only while the view exists; otherwise the last measured or
                // restored values are written.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mId", mId);
            outState.PutBoolean("IsDirty", IsDirty);

            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());

            if (mAdapter != null)
            {
                // The adapter's current view states replace the field, so state entered in rows is
                // kept across recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller is resolved from the app container before the saved state is read,
            // because the restore path needs it to rebuild properties.
            mController = AppState.Instance.Container.GetInstance<CleaningDrinkingSystemEditController>();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mId = savedInstanceState.GetString("mId");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");

                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // Requests are cancelled in OnPause and do not survive recreation, so loading
                // starts cleared; OnResume sets it again when the first load runs.
                IsLoading = false;

                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<LocationCleaningDrinkingSystem>>();
                // The property list is not taken from the bundle; it is rebuilt from the restored
                // model through the controller.
                data.Properties = mController.GetPropertiesWithData(data.Model);

                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = Arguments.GetString("mId");
                // Data starts empty and is filled when OnResume loads the record for this id.
                Data = new ModelData<LocationCleaningDrinkingSystem>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        #region UI Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);

            // The adapter is also stored in the base class's Adapter; the view states are handed
            // to it here and read back from it in OnSaveInstanceState.
            Adapter = mAdapter = new CleaningDrinkingSystemEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Applies the stored offsets by shifting the rows.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this flag the fragment never receives OnCreateOptionsMenu.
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

            // The handlers are attached here and detached in OnPause, so each resumed period
            // registers them once.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // OnResume is async void; the flag stays set when a pause cancelled the load, so
                // the next resume fetches again.
                var result = await mController.GetData(mId);
                HandleGetData(result);
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Refreshes data, progress and the Save item, since changes made while paused were not
            // shown.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;

            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The Save and Delete items are inflated only when the user has write permission for
            // location activities.
            if (MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_house_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);
                mMenuDelete = menu.FindItem(Resource.Id.house_activity_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // Sets the Save item's enabled state from IsDirty as soon as the item exists.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The item is matched by id against the two items stored when the menu was inflated.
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
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }

        #endregion // UI Lifecylce

        void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // Any report marks the record dirty and the isDirty argument is not read, so Save
            // stays enabled once any property has changed.
            IsDirty = true;
        }

        void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            // Passes the click to the base class's row handling.
            HandleRowClick(position, type, property);
        }

        void HandleGetData(MilezoEventArgs<ModelData<LocationCleaningDrinkingSystem>> e)
        {
            // Only Success and Error are handled; any other state leaves the data unchanged and
            // shows nothing.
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
                    // Activity is null when the fragment is no longer attached, and then nothing
                    // is finished.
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
                case ResultState.Success:
                    // Same flow as saving: an OK result tells the caller that the record changed.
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

        async void SetData()
        {
            // Takes the first row error in the dictionary's enumeration order and shows it instead
            // of saving; the controller is not called.
            var firstError = mViewStates.Where(vs => { return vs.Value.HasError; }).Select(vs => { return vs.Value.ErrorInfo; }).FirstOrDefault();
            if (firstError != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK);
                return;
            }

            IsLoading = true;

            // The whole model data, including the edited properties, goes to the controller.
            HandleSetData(await mController.SetData(mData));

            IsLoading = false;
        }

        void DeleteData()
        {
            // The delete runs only from the OK button of the confirmation dialog; no handler is
            // passed for Cancel.
            EventHandler<Android.Content.DialogClickEventArgs> okAction = async (s, e) =>
            {
                IsLoading = true;

                // Deletes by the id of the loaded model.
                HandleRemoveData(await mController.DeleteData(mData.Model.Id));

                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, okAction, Strings.App_Cancel);
        }

        #endregion
    }
}
