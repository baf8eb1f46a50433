/*
 * Shows one disinfection record as a recycler list of editable properties, fetches it through the
 * edit controller on the first resume, and saves or deletes it from the options menu. Assigning
 * Data, IsLoading or IsDirty updates the adapter, the progress bar or the save item, but only
 * while the fragment is resumed, and OnResume applies all three again. Dirty-field and row-click
 * events from the adapter are handled only between OnResume and OnPause, and OnPause cancels the
 * controller's pending requests. On recreation OnCreate reads the id, the flags, the scroll
 * offsets, the serialized model and the view states from saved state instead of the creation
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Disinfections.Controllers.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection
{
    /// <summary>
    /// Edits or deletes one loaded disinfection record. Save is enabled only while edits exist,
    /// delete asks first, and the menu appears only with write permission.
    /// </summary>
    public class DisinfectionEditFragment : PropertyEditingFragment
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;
        /// <summary>
        /// Record id, taken from the creation arguments or from saved state; GetData loads by it
        /// and nothing here changes it afterwards.
        /// </summary>
        private string mId;
        private SiloDisinfectionEditController mController;
        private DisinfectionEditAdapter mAdapter;
        /// <summary>
        /// Editing state per property, keyed by string and handed to the adapter in OnCreateView;
        /// SetData checks it for field errors before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        private bool mIsLoading;
        private ModelData<SiloDisinfection> mData;
        private bool mIsDirty;
        /// <summary>
        /// True until a load finishes without being cancelled, so data is fetched once per record,
        /// not on every resume.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// -1 means no offset has been read yet; OnSaveInstanceState takes the real values from the
        /// recycler view and OnCreateView passes them back to it.
        /// </summary>
        private int mScrollX = -1, mScrollY = -1;

        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // Equal values are ignored, so the progress bar is only updated on a real change.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public ModelData<SiloDisinfection> Data
        {
            get => mData;
            set
            {
                // Reference comparison: assigning the same instance does nothing, while any other
                // instance is pushed to the adapter even if its content is equal.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Every assignment refreshes the save item, even when the value does not change.
        /// </summary>
        private bool IsDirty
        {
            get => mIsDirty;
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// Views and menu items exist only while resumed; updates arriving otherwise are skipped
        /// and OnResume applies them again.
        /// </summary>
        private void UpdateUiLoading() => RunOnUiThread(() =>
        {
            if (IsResumed)
            {
                // Gone rather than Invisible, so the hidden bar takes no layout space.
                mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            }
        });

        private void UpdateUiData() => RunOnUiThread(() =>
        {
            // OnCreate assigns Data before OnCreateView has created the adapter; this check skips
            // that call.
            if (IsResumed && mAdapter != null)
            {
                mAdapter.Datas = mData;
            }
        });

        private void UpdateUiMenuSave() => RunOnUiThread(() =>
        {
            // mMenuSave is null before the menu exists and stays null without write permission.
            if (IsResumed && mMenuSave != null)
            {
                mMenuSave.SetEnabled(IsDirty);
            }
        });

        /// <summary>
        /// The id is stored in the arguments bundle so that it survives recreation by the system.
        /// </summary>
        public static DisinfectionEditFragment NewInstance(string id)
        {
            DisinfectionEditFragment fragment = new DisinfectionEditFragment();
            Bundle bundle = new Bundle();
            bundle.PutString("mId", id);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a recycler view the stored offsets are written unchanged.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            // Carried over so the save item stays enabled after recreation when edits were made.
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // Only the model survives serialization; OnCreate rebuilds the property list from it
            // through the controller.
            outState.PutString("Data", Data.Serialize());

            if (mAdapter != null)
            {
                // Refreshed from the adapter, which holds the live states, so the latest edits and
                // errors are the ones serialized.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved before the restore branch, which uses it to rebuild the property list.
            mController = AppState.Instance.Container.GetInstance<SiloDisinfectionEditController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                // The setter schedules a menu refresh that is skipped because the fragment is not
                // resumed; OnResume and OnCreateOptionsMenu apply it later.
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // The saved loading flag is not read back; the restored fragment starts as not
                // loading, and mIsFirstLoad decides whether OnResume fetches again.
                IsLoading = false;

                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<SiloDisinfection>>();
                // Only the model is in the bundle, so the property list is rebuilt from it.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
                // Returns early so the restored id and view states are not replaced by the
                // arguments and empty values below.
                return;
            }

            mId = Arguments.GetString("mId");
            // Starts with an empty record so the adapter has something to bind before GetData
            // completes.
            Data = new ModelData<SiloDisinfection>();
            mViewStates = new Dictionary<string, PropertyEditingState>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with no parent; the fragment manager attaches the returned view.
            var root = inflater.Inflate(Resource.Layout.fragment_silo_activity, null);

            mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);

            // Set on the base Adapter property too; the adapter starts with the current Data,
            // which after recreation is the restored record.
            Adapter = mAdapter = new DisinfectionEditAdapter(mData);
            // Gives the adapter the restored or empty states; OnSaveInstanceState reads them back
            // from the adapter.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            // Requests OnCreateOptionsMenu, where the save and delete items are set up.
            HasOptionsMenu = true;
            return root;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Attached on each resume and removed in OnPause, so each handler is attached at most
            // once at a time.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // If the fragment is paused during this await, the following lines still run, and
                // the resume-guarded setters keep them off views that are not shown.
                var res = await mController.GetData(mId);
                HandleGetData(res);
                // Example: the load is cancelled by OnPause, res.IsCancelled is true, mIsFirstLoad
                // stays true and the next resume fetches again; any finished load, successful or
                // failed, sets it to false.
                mIsFirstLoad = res.IsCancelled;
                IsLoading = false;
            }

            // Re-applies state that may have changed while the UI was not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;

            // Cancels pending load, save and delete requests when the fragment leaves the
            // foreground; a cancelled first load is retried on the next resume.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission no menu is inflated, and mMenuSave and mMenuDelete stay
            // null.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_silo_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.silo_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.silo_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // The menu can be created after OnResume, so the save item needs its enabled state
                // set here as well.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Items are matched by id; anything other than save or delete goes to the base class.
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }

            if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The isDirty argument is ignored: any report marks the record dirty, and only
            // restoring saved state can set it back to false.
            IsDirty = true;
        }

        private void HandleGetData(MilezoEventArgs<ModelData<SiloDisinfection>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Goes through the Data setter, which hands the loaded record to the adapter
                    // while resumed.
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    // On error only an alert appears, and Data keeps its previous value.
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        /// <summary>
        /// Used for both save and delete: on success the screen closes with an Ok result.
        /// </summary>
        private void HandleChangeData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Checked because the fragment may be detached by the time the awaited call
                    // returns.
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
            // Saving is blocked by the first field with an error, and its message is shown.
            var err = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

            // When no field has an error the query yields null and the save proceeds.
            if (err != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, err.Message, Strings.App_OK);
            }
            else
            {
                IsLoading = true;
                // Sends mData, the same instance that was given to the adapter.
                var res = await mController.SetData(mData);
                HandleChangeData(res);
                // Cleared after the result has been handled, whether the save succeeded or failed.
                IsLoading = false;
            }
        }

        private void DeleteData()
        {
            // The delete runs only from the dialog's OK handler.
            EventHandler<DialogClickEventArgs> okHandler = async (s, e) =>
            {
                IsLoading = true;
                // The id is read from the loaded model when OK is tapped, not when the dialog is
                // built.
                var res = await mController.DeleteData(mData.Model.Id);
                HandleChangeData(res);
                IsLoading = false;
            };
            // Only OK has a handler, so Cancel just closes the dialog and leaves the record
            // unchanged.
            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, okHandler, Strings.App_Cancel);
        }
    }
}
