/*
 * Edits one feed delivery record shown as a list of property rows. The fragment is created with a
 * record id and loads the record through the controller on its first resume. It hands the record
 * to the adapter, which raises row-click, dirty and property-changed events back here. The save
 * and delete menu items send the record back through the controller and close the host activity on
 * success, while attachments are edited in a separate activity started for a result. Setters for
 * loading, data and dirty state refresh the UI on the UI thread, and this state round-trips
 * through the saved-instance bundle.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FeedDeliveries.Controllers.Edit;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.UI.Inputs;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery
{
    public class FeedDeliveryEditFragment : PropertyEditingFragment
    {
        public override string ActionBarTitle
        {
            get
            {
                return SiloMngtStrings.FeedDelivery_Title;
            }
        }

        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;
        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;
        string mId;
        SiloFeedDeliveryEditController mController;
        FeedDeliveryEditAdapter mAdapter;
        Dictionary<string, PropertyEditingState> mViewStates;
        /// <summary>
        /// Request code passed to StartActivityForResult for the attachment screen and matched
        /// again in OnActivityResult.
        /// </summary>
        const int REQUEST_CODE_ATTACHMENT_INPUT = 101;

        /// <summary>
        /// Adapter position of the attachment row that opened the attachment screen. It is saved in
        /// the bundle so it survives recreation while that screen is open, and it is set to -1 once
        /// the result is handled.
        /// </summary>
        int mPosition;
        bool mIsLoading;
        /// <summary>
        /// The setter refreshes the progress bar only when the value actually changes.
        /// </summary>
        public bool IsLoading {
            get {
                return mIsLoading;
            }
            set {
                if (mIsLoading != value) {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }
        FeedDeliveryData mData;
        /// <summary>
        /// Compared by reference, so assigning the same instance again does not push it to the
        /// adapter.
        /// </summary>
        public FeedDeliveryData Data {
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
        bool mIsDirty;
        /// <summary>
        /// Unlike the other properties, every assignment refreshes the save item, even when the
        /// value is unchanged.
        /// </summary>
        bool IsDirty {
            get {
                return mIsDirty;
            }
            set {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// This and the two methods below do nothing unless the fragment is resumed. OnResume calls
        /// all three, so an update skipped while paused is applied on return.
        /// </summary>
        void UpdateUiLoading ()
        {
            RunOnUiThread(delegate {
                if (IsResumed) {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiData ()
        {
            RunOnUiThread(delegate {
                // mAdapter is null until OnCreateView has run.
                if (IsResumed && mAdapter != null) {
                    mAdapter.Datas = mData;
                }
            });
        }

        void UpdateUiMenuSave ()
        {
            RunOnUiThread(delegate {
                // mMenuSave stays null when the options menu has not been inflated yet, or was
                // skipped for lack of permission.
                if (IsResumed && mMenuSave != null) {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        /// <summary>
        /// The id is stored in Arguments under "mId" and read back in OnCreate only when there is
        /// no saved state.
        /// </summary>
        public static FeedDeliveryEditFragment NewInstance (string id)
        {
            var instance = new FeedDeliveryEditFragment();

            var args = new Bundle();
            args.PutString("mId", id);
            instance.Arguments = args;

            return instance;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Once a view exists, the offsets are taken live from the RecyclerView; otherwise the
            // values restored earlier are written back.
            if (mRecyclerView != null) {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // Restored in OnCreate through the controller's RestoreInstance, not a plain
            // deserialize.
            outState.PutString("Data", Data.Serialize());
            outState.PutInt("mPosition", mPosition);
            if (mAdapter != null) {
                // The adapter's current per-row states are copied so that row errors and edits
                // survive recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is resolved from the app container on each creation, including
            // recreation.
            mController = AppState.Instance.Container.GetInstance<SiloFeedDeliveryEditController>();

            if (savedInstanceState != null) {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // Loading is forced off because OnPause cancels pending requests. Whether the load
                // runs again is decided by the restored mIsFirstLoad.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mPosition = savedInstanceState.GetInt("mPosition");
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            } else {
                mId = Arguments.GetString("mId");
                // On a fresh start an empty record fills the adapter until GetData in OnResume
                // replaces it.
                Data = new FeedDeliveryData();
                mViewStates = new Dictionary<string, PropertyEditingState>();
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
            var view = inflater.Inflate(Resource.Layout.fragment_silo_activity, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);

            // The adapter is kept both in the base class's Adapter property and in the field. It
            // starts with the current data and the view states that OnCreate restored or created.
            Adapter = mAdapter = new FeedDeliveryEditAdapter(mData);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Applies the saved scroll offsets to the children; the fields start at -1 when
            // nothing was saved.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Makes the host call OnCreateOptionsMenu, where the save and delete items are bound.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        bool mIsFirstLoad = true;
        int mScrollX = -1;
        int mScrollY = -1;
        /// <summary>
        /// Handlers are attached here and removed in OnPause, so each resume adds exactly one
        /// subscription per event. The load keeps mIsFirstLoad set to e.IsCancelled, so a request
        /// cancelled by OnPause is retried on the next resume, while a finished one, successful or
        /// not, is not repeated.
        /// </summary>
        public override async void OnResume() {
            base.OnResume();
            mAdapter.RowClicked += Adapter_RowClicked;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
            if (mIsFirstLoad) {
                IsLoading = true;
                var e = await mController.GetData(mId);
                HandleGetData(e);
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }
            // Reapplies all state, since the Update methods are no-ops while not resumed.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();

        }

        public override void OnPause()
        {
            base.OnPause();
            mAdapter.RowClicked -= Adapter_RowClicked;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
            // Cancels in-flight controller calls so their results are not handled for a paused
            // fragment.
            mController.CancelAllRequests();
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // On OK the returned attachments replace AttachmentTracking and the clicked row shows
            // the new count; for example, three returned objects set that row to 3. mPosition is
            // cleared whether or not the user confirmed.
            if (requestCode == REQUEST_CODE_ATTACHMENT_INPUT) {
                if (resultCode == (int)Result.Ok) {
                    Data.AttachmentTracking = data.GetStringExtra(
                        AttachmentInputActivity.RESULT_DATA
                    ).Deserialize<CrudObjData<Attachment>>();
                    mAdapter.UpdateNumericProperty(mPosition, Data.AttachmentTracking.Objects.Count);
                    IsDirty = true;
                }
                mPosition = -1;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission no menu is inflated, so mMenuSave and mMenuDelete stay
            // null.
            if (!MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_SILO_ACTIVITY)) {
                return;
            }

            inflater.Inflate(Resource.Menu.menu_silo_activity_edit, menu);
            mMenuSave = menu.FindItem(Resource.Id.silo_activity_edit_menu_save);
            mMenuSave.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Save);
            mMenuDelete = menu.FindItem(Resource.Id.silo_activity_edit_menu_delete);
            mMenuDelete.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Delete);
            // Applies the current dirty state once the save item exists.
            UpdateUiMenuSave();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Items are matched by the ids of the two bound menu items; anything else goes to the
            // base class.
            if (mMenuSave.ItemId == item.ItemId) {
                SetData();
                return true;
            } else if (mMenuDelete.ItemId == item.ItemId) {
                DeleteData();
                return true;
            } else {
                return base.OnOptionsItemSelected(item);
            }
        }

        void HandleAfterPropertyChanged(Data.Property.IObjProperty obj)
        {
            // A component change lets the controller update dependent values on Data. The
            // controller returns the affected properties, which the adapter then redraws.
            if (obj.Metadata.Id == MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property.ComponentIdProperty.METADATA_ID) {
                var list = mController.HandleComponentUpdated(Data);
                mAdapter.NotifyPropertyChanged(list);
            }
        }

        void Adapter_RowClicked(int position, ViewType type, Data.Property.IObjProperty property)
        {
            // The attachment row opens the attachment screen; every other row uses the base
            // class's row handling.
            if (property.Metadata.Id == Plugins.SiloMngt.Core.FeedDeliveries.Property.AttachmentProperty.METADATA_ID) {
                ShowAttachmentInputScreen(position);
            } else {
                HandleRowClick(position, type, property);
            }
        }

        void HandlePropertyIsDirty(Data.Property.IObjProperty property, bool isDirty)
        {
            // The isDirty argument is ignored; any report from the adapter marks the form dirty.
            IsDirty = true;
        }

        void HandleGetData (MilezoEventArgs<FeedDeliveryData> e)
        {
            // Success replaces Data, whose setter pushes the record to the adapter. Error shows
            // the message, and any other state leaves the current data as it is.
            switch (e.State) {
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(
                        MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                        e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK
                    );
                    break;
            }
        }

        void HandleSetData (MilezoEventArgs e)
        {
            switch (e.State) {
                case global::MOB.Common.Data.ResultState.Success:
                    // Activity can be null if the fragment was detached while the save was
                    // running; then nothing is finished.
                    if (Activity != null) {
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(
                        MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                        e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK
                    );
                    break;
            }
        }

        void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State) {
                case global::MOB.Common.Data.ResultState.Success:
                    // Same as after a save: the host activity is finished with an OK result so the
                    // caller can refresh.
                    if (Activity != null) {
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(
                        MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                        e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK
                    );
                    break;
            }
        }

        async void SetData()
        {
            // The first row with a validation error blocks the save, and its message is shown
            // instead.
            var mErr = mViewStates.Where(
                vs => vs.Value.HasError
            ).Select(
                vs => vs.Value.ErrorInfo
            ).FirstOrDefault();

            if (mErr != null) {
                CreateAndShowAlert(
                    MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                    mErr.Message,
                    MILEZO.MOB.Core.Resources.Strings.App_OK
                );
                return;
            }

            // A changed silo component needs the user to confirm first. Only the OK callback runs
            // the save, and Cancel leaves the data unsaved and still dirty.
            if (mData.IsSiloComponentChanged()) {
                CreateAndShowAlert(
                    MILEZO.MOB.Core.Resources.Strings.App_Warning_Title,
                    $"{SiloMngtStrings.FeedDelivery_ComponentChanged} {MILEZO.MOB.Core.Resources.Strings.App_Warning_Continue_Content}",
                    MILEZO.MOB.Core.Resources.Strings.App_OK,
                    async delegate {
                        IsLoading = true;
                        var e = await mController.SetData(mData);
                        HandleSetData(e);
                        IsLoading = false;
                    },
                    MILEZO.MOB.Core.Resources.Strings.App_Cancel
                );
            } else {
                // IsLoading wraps the await so the progress bar shows for the duration of the
                // controller call.
                IsLoading = true;
                var e = await mController.SetData(mData);
                HandleSetData(e);
                IsLoading = false;
            }
        }

        void DeleteData() {
            // The delete runs only from the confirmation dialog's OK callback.
            CreateAndShowAlert(
                MILEZO.MOB.Core.Resources.Strings.App_Confirmation,
                MILEZO.MOB.Core.Resources.Strings.App_AreYouSure_Delete,
                MILEZO.MOB.Core.Resources.Strings.App_OK,
                async delegate {
                    IsLoading = true;
                    var e = await mController.DeleteData(mData);
                    HandleRemoveData(e);
                    IsLoading = false;
                },
                MILEZO.MOB.Core.Resources.Strings.App_Cancel
            );
        }

        void ShowAttachmentInputScreen(int position) {
            // Remembered so that OnActivityResult can update the count on this row.
            mPosition = position;
            var intent = new Intent(
                Activity, typeof(AttachmentInputActivity)
            );
            intent.PutExtra(
                AttachmentInputActivity.BUNDLE_TITLE,
                SiloMngtStrings.FeedDeliveryAttachment_Title
            );
            // Besides the current attachments, the screen gets the ids and message of failed
            // uploads and the per-note maximum.
            intent.PutStringArrayListExtra(
                AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_IDS,
                Data.UploadedFailedAttachmentIds
            );
            intent.PutExtra(
                AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_MESSAGE,
                Data.UploadedFailedAttachmentMessage.Serialize()
            );
            intent.PutExtra(
                AttachmentInputActivity.BUNDLE_ATTACHMENT,
                Data.AttachmentTracking.Serialize()
            );
            intent.PutExtra(
                AttachmentInputActivity.BUNDLE_MAX,
                AppConstants.MAX_ATTACHMENT_PER_NOTE
            );
            intent.PutExtra(
                AttachmentInputActivity.BUNDLE_MODE,
                2
            );

            StartActivityForResult(
                intent,
                REQUEST_CODE_ATTACHMENT_INPUT
            );
        }

    }
}
