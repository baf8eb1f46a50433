/*
 * Drives the form for creating a silo maintenance entry. The controller comes from the app
 * container. The first resume fetches the entry for the silo id and shows it through the adapter.
 * Save checks the per-property editing states for errors and then submits the data, finishing the
 * activity with Ok on success. The attachment row opens a separate attachment activity whose
 * result replaces the attachment tracking and updates that row's count. Scroll offsets, data, view
 * states and flags go into the instance bundle so a recreated fragment resumes where it stopped.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Maintenances.Controllers.Add;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using StringsMaintenance = MILEZO.MOB.Plugins.SiloMngt.Core.Resources.SiloMngtStrings;

#endregion

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance
{
    public class MaintenanceNewFragment : PropertyEditingFragment
    {
        private const string BUNDLE_SILO_ID = "mSiloId";
        private const string BUNDLE_FIRST_LOAD = "mIsFirstLoad";
        private const string BUNDLE_SCROLL_X = "mScrollX";
        private const string BUNDLE_SCROLL_Y = "mScrollY";
        private const string BUNDLE_LOADING = "IsLoading";
        private const string BUNDLE_DATA = "Data";
        private const string BUNDLE_POSITION = "mPosition";
        private const string BUNDLE_VIEW_STATES = "ViewStates";
        /// <summary>
        /// Request code that matches the attachment activity's result in OnActivityResult.
        /// </summary>
        private static readonly int REQUEST_CODE_ATTACHMENT_INPUT = 101;
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        private SiloMaintenanceAddController mController;
        private MaintenanceNewAdapter mAdapter;
        private string mSiloId;
        private bool mIsFirstLoad;
        /// <summary>
        /// Scroll offsets stay -1 until a recycler view has been measured in OnSaveInstanceState.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Editing state per property; OnCreateView shares this dictionary with the adapter, and it
        /// is the source for the save-time error check.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        /// <summary>
        /// Adapter position of the attachment row awaiting a result; set when that screen opens, -1
        /// once the result is handled.
        /// </summary>
        private int mPosition;
        private bool mIsLoading;

        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // Only a real change touches the progress bar.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private Core.Maintenances.SiloMaintenanceData mData;

        public Core.Maintenances.SiloMaintenanceData Data
        {
            get => mData;
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading() => RunOnUiThread(() =>
        {
            // Updates while the fragment is not resumed are skipped; OnResume reapplies both
            // loading and data at its end.
            if (IsResumed)
            {
                mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            }
        });

        private void UpdateUiData() => RunOnUiThread(() =>
        {
            // Before OnCreateView builds the adapter, assigning Data only stores the value; the
            // adapter later picks it up from mData.
            if (IsResumed && mAdapter != null)
            {
                mAdapter.Datas = mData;
            }
        });

        public static MaintenanceNewFragment NewInstance(string siloId)
        {
            MaintenanceNewFragment fragment = new MaintenanceNewFragment();
            Bundle bundle = new Bundle();
            bundle.PutString(BUNDLE_SILO_ID, siloId);
            // New fragments start with the first-load flag set, so the first OnResume fetches data
            // for the silo.
            bundle.PutBoolean(BUNDLE_FIRST_LOAD, true);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read from the live list when one exists; otherwise the last known
            // values, or -1, are written.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(BUNDLE_SCROLL_X, mScrollX);
            outState.PutInt(BUNDLE_SCROLL_Y, mScrollY);
            outState.PutString(BUNDLE_SILO_ID, mSiloId);
            outState.PutBoolean(BUNDLE_FIRST_LOAD, mIsFirstLoad);
            outState.PutBoolean(BUNDLE_LOADING, IsLoading);
            // The data is stored as the string produced by the controller, and OnCreate turns it
            // back with RestoreInstance.
            outState.PutString(BUNDLE_DATA, mController.SaveInstance(Data));
            outState.PutInt(BUNDLE_POSITION, mPosition);
            // The adapter's current states are taken first, so edits made in the list are the ones
            // saved.
            mViewStates = mAdapter.ViewStates;
            outState.PutString(BUNDLE_VIEW_STATES, mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<SiloMaintenanceAddController>();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(BUNDLE_SCROLL_X);
                mScrollY = savedInstanceState.GetInt(BUNDLE_SCROLL_Y);
                mIsFirstLoad = savedInstanceState.GetBoolean(BUNDLE_FIRST_LOAD);
                mSiloId = savedInstanceState.GetString(BUNDLE_SILO_ID);
                // A fetch cut off by recreation does not continue; whether OnResume fetches again
                // depends on the restored first-load flag.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString(BUNDLE_DATA));
                mPosition = savedInstanceState.GetInt(BUNDLE_POSITION);
                mViewStates =
                    savedInstanceState.GetString(BUNDLE_VIEW_STATES).Deserialize<Dictionary<string,
                        PropertyEditingState>>();
            }
            else
            {
                mSiloId = Arguments.GetString(BUNDLE_SILO_ID);
                mIsFirstLoad = Arguments.GetBoolean(BUNDLE_FIRST_LOAD);
                Data = new Core.Maintenances.SiloMaintenanceData();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_silo_activity, null);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            // The adapter starts with whatever Data holds, and it shares the same view-state
            // dictionary, so later validation sees its edits.
            Adapter = mAdapter = new MaintenanceNewAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Without this, OnCreateOptionsMenu is not called and the save item never exists.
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
            // Subscribed here and removed in OnPause, so the handler is attached only once while
            // the fragment is visible.
            mAdapter.RowClicked += Adapter_RowClicked;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // OnPause cancels the controller's requests, so leaving the screen during this
                // wait returns a cancelled result.
                var evtData = await mController.GetData(mSiloId);
                HandleGetData(evtData);
                // The flag is cleared only after the result has been handled, and stays set when
                // a pause cancelled the fetch, so the next resume tries again.
                mIsFirstLoad = evtData.IsCancelled;
                IsLoading = false;
            }

            // Pushes state that was set while not resumed, such as data restored in OnCreate, into
            // the adapter and progress bar.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            mController.CancelAllRequests();
            mAdapter.RowClicked -= Adapter_RowClicked;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == REQUEST_CODE_ATTACHMENT_INPUT)
            {
                if (resultCode == (int) Result.Ok)
                {
                    Data.AttachmentTracking = data
                        .GetStringExtra(AttachmentInputActivity.RESULT_DATA)
                        .Deserialize<CrudObjData<Attachment>>();
                    // The attachment row at the remembered position shows the number of tracked
                    // attachments, e.g. 3 objects give 3.
                    mAdapter.UpdateNumericProperty(mPosition,
                        Convert.ToDecimal(Data.AttachmentTracking.Objects.Count));
                }

                // The position is cleared on any result from the attachment screen, whether it was
                // accepted or cancelled.
                mPosition = -1;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_silo_activity_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.silo_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Only the first state holding an error is reported; its message is shown instead
                // of saving.
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK, null);
                }
                else
                {
                    SetData();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void Adapter_RowClicked(int position, ViewType type, IObjProperty property)
        {
            // The attachment row opens its own screen; every other row goes to the base row
            // handling.
            if (property.Metadata.Id == Core.Activity.Maintenances.Property.AttachmentProperty.METADATA_ID)
            {
                ShowAttachmentInputScreen(position);
                return;
            }

            HandleRowClick(position, type, property);
        }

        private void HandleGetData(MilezoEventArgs<Core.Maintenances.SiloMaintenanceData> e)
        {
            // Any state other than Success and Error leaves Data unchanged and shows nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // The fragment may no longer be attached when the save returns, so there may
                    // be no activity to finish.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }

                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        private async void SetData()
        {
            // Blocks a second save while a save or the initial fetch is still running.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var e = await mController.SetData(Data);
            HandleSetData(e);
            IsLoading = false;
        }

        private void ShowAttachmentInputScreen(int position)
        {
            // Remembered so OnActivityResult knows which row to update with the new attachment
            // count.
            mPosition = position;
            Intent intent = new Intent(Activity, typeof(AttachmentInputActivity));
            intent.PutExtra(AttachmentInputActivity.BUNDLE_TITLE, StringsMaintenance.MaintenanceAttachment_Title);
            // The attachment screen receives the failed upload ids and message, the current
            // tracking, the attachment limit and edit mode.
            intent.PutStringArrayListExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_IDS,
                Data.UploadedFailedAttachmentIds);
            intent.PutExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_MESSAGE,
                Data.UploadedFailedAttachmentMessage.Serialize());
            intent.PutExtra(AttachmentInputActivity.BUNDLE_ATTACHMENT, Data.AttachmentTracking.Serialize());
            intent.PutExtra(AttachmentInputActivity.BUNDLE_MAX, AppConstants.MAX_ATTACHMENT_PER_NOTE);
            intent.PutExtra(AttachmentInputActivity.BUNDLE_MODE, AttachmentInputFragment.BUNDLE_TYPE_EDIT);
            StartActivityForResult(intent, REQUEST_CODE_ATTACHMENT_INPUT);
        }
    }
}
