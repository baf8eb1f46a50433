/*
 * Edit screen fragment for one silo maintenance record. It loads the record through
 * SiloMaintenanceEditController on first resume, shows it through MaintenanceEditAdapter, and
 * saves or deletes it from the options menu. The IsLoading, Data and IsDirty setters push changes
 * to the progress bar, adapter and save item on the UI thread, but only while resumed, so OnResume
 * repeats all three. Data and row states survive recreation as serialized strings in the bundle. A
 * successful save or delete finishes the host activity with Result.Ok.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.SiloMngt.Core.Activity.Maintenances.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Maintenances.Controllers.Edit;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using System.Linq;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Common;
using MILEZO.MOB.UI.Inputs;
using Android.Content;
using MOB.Common.Data;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.SiloMngt.Core.Maintenances;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance
{
    public class MaintenanceEditFragment : PropertyEditingFragment
    {
        private RecyclerView mRecyclerView;
        private MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;
        private string mId;
        private SiloMaintenanceEditController mController;
        private MaintenanceEditAdapter mAdapter;
        /// <summary>
        /// Per-row editing states keyed by string. They are handed to the adapter in OnCreateView,
        /// and SetData scans them for an error before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        /// <summary>
        /// Adapter position of the attachment row that is waiting for a result from
        /// AttachmentInputActivity; it is reset to -1 once that result arrives.
        /// </summary>
        private int mPosition;
        private bool mIsLoading;
        private SiloMaintenanceData mData;
        private bool mIsDirty;
        /// <summary>
        /// Stays true until a load finishes without being cancelled. OnResume fetches data only
        /// while it is true, and the value is saved across recreation.
        /// </summary>
        private bool mIsFirstLoad = true;
        private static readonly int REQUEST_CODE_ATTACHMENT_INPUT = 101;
        /// <summary>
        /// Scroll offsets captured in OnSaveInstanceState; -1 means none has been captured yet.
        /// </summary>
        private int mScrollX = -1, mScrollY = -1;

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change triggers a refresh of the progress bar.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public SiloMaintenanceData Data {

            get {
                return mData;
            }
            set {
                if (mData != value) {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool IsDirty {
            get {
                return mIsDirty;
            }
            set {
                // Unlike IsLoading, every assignment refreshes the save item, even when the value
                // is unchanged.
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        void UpdateUiLoading() {
            RunOnUiThread(() => {
                // Skipped when not resumed; OnResume calls this again so the progress bar catches
                // up.
                if (IsResumed) {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiData() {
            RunOnUiThread(() => {
                // mAdapter is null until OnCreateView, so Data assigned in OnCreate reaches the
                // adapter through its constructor or through OnResume's refresh.
                if (IsResumed && mAdapter != null) {
                    mAdapter.Datas = mData;
                }
            });
        }

        void UpdateUiMenuSave() {
            RunOnUiThread(() => {
                // mMenuSave exists only after OnCreateOptionsMenu has run with write permission.
                if (IsResumed && mMenuSave != null) {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        /// <summary>
        /// The id is kept in the fragment arguments under "mId", and OnCreate reads it only when
        /// there is no saved state.
        /// </summary>
        public static MaintenanceEditFragment NewInstance(string id) {
            var nf = new MaintenanceEditFragment();

            var b = new Bundle();

            b.PutString("mId", id);

            nf.Arguments = b;
            return nf;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                // Offsets are read live while the view exists; otherwise the last captured values,
                // or -1, are written.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mId", mId);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);

            // The controller serializes the data, and its RestoreInstance reverses this in
            // OnCreate.
            outState.PutString("Data", mController.SaveInstance(Data));

            outState.PutInt("mPosition", mPosition);

            // Takes the adapter's current view states so the saved dictionary reflects the rows as
            // they are now.
            mViewStates = mAdapter.ViewStates;

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            // The controller is fetched first because both the title and the state restore below
            // depend on it.
            mController = AppState.Instance.Container.GetInstance<SiloMaintenanceEditController>();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null) {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mId = savedInstanceState.GetString("mId");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // The saved IsLoading flag is not read back; loading starts out false, and
                // OnResume sets it again if a load is still needed.
                IsLoading = false;

                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));

                mPosition = savedInstanceState.GetInt("mPosition");

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();

                return;
            }

            // On a fresh start the id comes from the arguments, with empty data and no row states
            // until the load completes.
            mId = Arguments.GetString("mId");
            Data = new SiloMaintenanceData();
            mViewStates = new Dictionary<string, PropertyEditingState>();
        }

        public override void OnDestroy() {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var root = inflater.Inflate(Resource.Layout.fragment_silo_activity, null);

            mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            mProgressBar = root.FindViewById<MILEZO.MOB.UI.Widget.MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);

            // The same adapter is also given to the base class's Adapter property, together with
            // the data and view states prepared in OnCreate.
            Adapter = mAdapter = new MaintenanceEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);

            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            // Without this flag, the fragment receives no options menu callbacks.
            HasOptionsMenu = true;
            return root;
        }

        public override void OnDestroyView() {
            base.OnDestroyView();
        }

        public async override void OnResume() {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so each resume adds exactly one
            // subscription.
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClicked;

            if (mIsFirstLoad) {
                IsLoading = true;
                // If the request is cancelled, for example by OnPause's CancelAllRequests,
                // res.IsCancelled is true, mIsFirstLoad stays true and the next resume fetches
                // again; after success or error it becomes false.
                var res = await mController.GetData(mId);
                HandleGetData(res);
                mIsFirstLoad = res.IsCancelled;
                IsLoading = false;
            }

            // All three refreshes run here because the setters' UI updates were skipped while the
            // fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause() {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClicked;

            // Pending controller requests are cancelled on leaving the screen; a cancelled first
            // load is retried on the next resume.
            mController.CancelAllRequests();
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data) {
            base.OnActivityResult(requestCode, resultCode, data);

            // Any result for the attachment request, whether OK or not, clears mPosition below.
            if (requestCode == REQUEST_CODE_ATTACHMENT_INPUT) {
                if (resultCode == (int)Result.Ok) {
                    // The returned attachment set replaces Data.AttachmentTracking, and the row at
                    // mPosition shows its object count; for example, 3 attachments show 3.
                    Data.AttachmentTracking = data.GetStringExtra(AttachmentInputActivity.RESULT_DATA).Deserialize<CrudObjData<Attachment>>();
                    mAdapter.UpdateNumericProperty(mPosition, Data.AttachmentTracking.Objects.Count);

                    IsDirty = true;
                }

                mPosition = -1;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) {
            // Without write permission no menu is inflated, so mMenuSave and mMenuDelete stay
            // null.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY)) {
                inflater.Inflate(Resource.Menu.menu_silo_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.silo_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.silo_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // Gives the new save item its enabled state from IsDirty straight away.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item) {
            if (mMenuSave.ItemId == item.ItemId) {
                SetData();
                return true;
            }

            if (mMenuDelete.ItemId == item.ItemId) {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty) {
            // The isDirty argument is ignored; any dirty notification enables saving.
            IsDirty = true;
        }

        private void HandleRowClicked(int position, ViewType type, IObjProperty property) {
            // Attachment rows open the attachment screen instead of going to the base row
            // handling.
            if (property.Metadata.Id == AttachmentProperty.METADATA_ID) {
                ShowAttachmentInputScreen(position);
                return;
            }

            HandleRowClick(position, type, property);
        }

        void HandleGetData(MilezoEventArgs<SiloMaintenanceData> e) {
            // Any state other than Success or Error leaves Data unchanged and shows nothing.
            switch (e.State) {
                case ResultState.Success:
                    Data = e.Data;
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleSetData(MilezoEventArgs e) {
            switch (e.State) {
                case ResultState.Success:
                    // Activity is null when the fragment is no longer attached, for example if it
                    // was detached while the request ran.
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

        void HandleRemoveData(MilezoEventArgs e) {
            switch (e.State) {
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

        async void SetData() {
            // Only the first error in the dictionary's enumeration order is shown, and nothing is
            // sent while any row has an error.
            var err = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

            if (err != null) {
                CreateAndShowAlert(Strings.App_Error_Title, err.Message, Strings.App_OK);
            }
            else {
                IsLoading = true;
                // IsLoading is set back to false after the handler runs, even when success has
                // already finished the activity.
                var res = await mController.SetData(mData);
                HandleSetData(res);
                IsLoading = false;
            }
        }

        void DeleteData() {
            // The delete request is sent only from the OK handler of the confirmation dialog
            // below.
            EventHandler<Android.Content.DialogClickEventArgs> d = async (s, e) => {
                IsLoading = true;
                var res = await mController.DeleteData(mData);
                HandleRemoveData(res);
                IsLoading = false;
            };
            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, d, Strings.App_Cancel);
        }

        void ShowAttachmentInputScreen(int position) {
            // Remembers the row so that OnActivityResult can update its count.
            mPosition = position;

            var i = new Intent(Activity, typeof(AttachmentInputActivity));
            i.PutExtra(AttachmentInputActivity.BUNDLE_TITLE, SiloMngtStrings.MaintenanceAttachment_Title);
            // The current attachment state is sent serialized, along with the failed-upload ids
            // and message and the per-note maximum; the result comes back in OnActivityResult
            // under REQUEST_CODE_ATTACHMENT_INPUT.
            i.PutStringArrayListExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_IDS, Data.UploadedFailedAttachmentIds);
            i.PutExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_MESSAGE, Data.UploadedFailedAttachmentMessage.Serialize());
            i.PutExtra(AttachmentInputActivity.BUNDLE_ATTACHMENT, Data.AttachmentTracking.Serialize());
            i.PutExtra(AttachmentInputActivity.BUNDLE_MAX, AppConstants.MAX_ATTACHMENT_PER_NOTE);
            i.PutExtra(AttachmentInputActivity.BUNDLE_MODE, 2);
            StartActivityForResult(i, REQUEST_CODE_ATTACHMENT_INPUT);
        }
    }
}
