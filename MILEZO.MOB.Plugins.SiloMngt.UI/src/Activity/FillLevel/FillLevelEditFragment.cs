/*
 * Edits one silo fill-level record whose id comes in the fragment arguments, using a controller
 * taken from the app container. OnCreate restores or sets up the id, data and per-property view
 * states, and OnCreateView hands them to a list adapter. OnResume subscribes to adapter events
 * and, on the first load only, awaits the controller's fetch. Data, loading, dirty and menu state
 * reach the UI through helpers that act only while resumed, so OnResume reapplies all of them.
 * Save and Delete call the controller and close the hosting activity with an OK result on success;
 * OnPause unsubscribes and cancels pending requests.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.SiloMngt.Core;
using MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FillLevels.Controllers.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel
{
    public class FillLevelEditFragment : PropertyEditingFragment
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

        // Menus
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        // Instance states
        private int mScrollX = -1;
        /// <summary>
        /// Both scroll offsets stay -1 until OnSaveInstanceState records the list's computed
        /// offsets; OnCreateView applies them as child offsets.
        /// </summary>
        private int mScrollY = -1;
        /// <summary>
        /// Record id, read under the key "mId" (from nameof) either from Arguments on a fresh
        /// create or from the saved bundle.
        /// </summary>
        private string mId;

        // Controller
        private SiloFillLevelEditController mController;

        // Single on first load
        private bool mIsFirstLoad = true;

        // Adapter
        private FillLevelEditAdapter mAdapter;
        /// <summary>
        /// Per-property editing states keyed by string; handed to the adapter in OnCreateView and
        /// taken back from it when state is saved, so they outlive view recreation.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        // Property
        public override string ActionBarTitle => SiloMngtStrings.FillLevel_Title;
        /// <summary>
        /// The IsLoading setter repaints the progress bar only when the value actually changes.
        /// </summary>
        private bool mIsLoading;
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private FillLevelData mData;
        /// <summary>
        /// Assigning a different value pushes it to the adapter, but only once the fragment is
        /// resumed and the adapter exists.
        /// </summary>
        public FillLevelData Data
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

        private bool mIsDirty;
        /// <summary>
        /// Unlike the other properties, this setter refreshes the Save item on every assignment,
        /// even when the value is unchanged.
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

        // Update UI - UI thread
        private void UpdateUiLoading()
        {
            // Runs on the UI thread so the setters can be called from anywhere; while the fragment
            // is not resumed the update is dropped and OnResume repaints it.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // Progress bar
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

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuSave != null)
                {
                    // Save needs both unsaved changes and write permission for the loaded
                    // activity; with no Data the controller receives null.
                    mMenuSave.SetEnabled(IsDirty && mController.HasWritePermission(mData?.FillLevelActivity));
                }
            });
        }

        private void UpdateUiMenuDelete()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuDelete != null)
                {
                    // Delete depends only on write permission, so it can be enabled before any
                    // edit.
                    mMenuDelete.SetEnabled(mController.HasWritePermission(mData?.FillLevelActivity));
                }
            });
        }

        // Constructors
        public static FillLevelEditFragment NewInstance(string id)
        {
            var frag = new FillLevelEditFragment();
            Bundle args = new Bundle();
            // This key must match the one OnCreate reads back from Arguments.
            args.PutString(nameof(mId), id);
            frag.Arguments = args;

            return frag;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Evaluate view states for saving
            if (mRecyclerView != null)
            {
                // Offsets come from the live list only when a view exists; otherwise the values
                // stored earlier are saved again.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
            outState.PutString(nameof(mId), mId);
            outState.PutBoolean(nameof(IsDirty), IsDirty);
            // This literal key must match the one read back in OnCreate.
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean(nameof(IsLoading), IsLoading);
            // The controller turns Data into a string for the bundle; OnCreate reverses it with
            // RestoreInstanceState.
            outState.PutString(nameof(Data), mController.SaveInstanceState(Data));

            if (mAdapter != null)
            {
                // Once edits are made the adapter's states are newer than the field, so they are
                // taken whenever a view exists.
                mViewStates = mAdapter.ViewStates;
            }

            // nameof resolves at compile time to "ViewStates", so this line works even when
            // mAdapter is null.
            outState.PutString(nameof(mAdapter.ViewStates), mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Initialize Controller & Data Services
            mController = AppState.Instance.Container.GetInstance<SiloFillLevelEditController>();

            // Initialize data
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
                mId = savedInstanceState.GetString(nameof(mId));
                // Property setters run here, but their UI refreshes are skipped because the
                // fragment is not resumed yet.
                IsDirty = savedInstanceState.GetBoolean(nameof(IsDirty));
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // A request in flight is not carried over, so a restored fragment never starts in
                // the loading state.
                IsLoading = false;
                Data = mController.RestoreInstanceState(savedInstanceState.GetString(nameof(Data)));
                mViewStates = savedInstanceState.GetString(nameof(mAdapter.ViewStates)).Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // A fresh fragment starts with an empty FillLevelData so the adapter has something
                // to bind before the fetch completes.
                mId = Arguments.GetString(nameof(mId));
                Data = new FillLevelData();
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
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);

            // Recycle View
            mAdapter = new FillLevelEditAdapter(Data);
            Adapter = mAdapter; // property in base
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this flag OnCreateOptionsMenu is not called and Save and Delete never
            // appear.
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

            // Subscribed here and removed in OnPause, so each resume holds one handler of each;
            // adding without the matching removal would double the calls.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;

            // Initialize data
            if (mIsFirstLoad)
            {
                IsLoading = true;
                MilezoEventArgs<FillLevelData> eventArgs = await mController.GetData(mId);
                HandleGetData(eventArgs);
                // Cleared even when loading failed, so an error is not retried on the next resume;
                // kept when a pause cancelled the request, so the next resume loads again.
                mIsFirstLoad = eventArgs.IsCancelled;
                IsLoading = false;
            }

            // Repaints everything the setters skipped while the fragment was not resumed, such as
            // Data restored in OnCreate or menu items created earlier.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Event Handlers
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;

            // Asks the controller to cancel outstanding requests; a first load cancelled this way
            // leaves mIsFirstLoad set for the next resume.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without write permission no menu is inflated and both menu fields stay null, which
            // the null checks in the update helpers and OnOptionsItemSelected allow for.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_silo_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.silo_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);
                mMenuDelete = menu.FindItem(Resource.Id.silo_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                UpdateUiMenuSave();
                UpdateUiMenuDelete();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // With no menu, mMenuSave?.ItemId is null, and comparing null with an int gives false,
            // so the item falls through to the base class.
            if (mMenuSave?.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }
            else if (mMenuDelete?.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        // Event Handlers
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // Any notification sets the flag to true whatever value is reported; in this file only
            // a restored bundle can set it back to false.
            IsDirty = true;
        }

        private void HandleGetData(MilezoEventArgs<FillLevelData> eventArgs)
        {
            // Warning and unknown states leave Data unchanged and show nothing; Error shows the
            // message from ErrData.
            switch (eventArgs.State)
            {
                case ResultState.Success:
                    // Update UI
                    Data = eventArgs.Data;
                    break;

                case ResultState.Warning:
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, eventArgs.ErrData.Message, Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs eventArgs)
        {
            switch (eventArgs.State)
            {
                case ResultState.Success:
                    // Activity can be null if the fragment is detached by the time the save
                    // completes, hence the null-conditional calls.
                    Activity?.SetResult(Result.Ok, new Intent());
                    Activity?.Finish();
                    break;

                case ResultState.Warning:
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, eventArgs.ErrData.Message, Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs eventArgs)
        {
            switch (eventArgs.State)
            {
                case ResultState.Success:
                    // A successful delete closes the screen with an OK result, the same way a save
                    // does.
                    Activity?.SetResult(Result.Ok, new Intent());
                    Activity?.Finish();
                    break;

                case ResultState.Warning:
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, eventArgs.ErrData.Message, Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        private async void SetData()
        {
            ApplicationSettings appSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();

            // An amount above capacity, judged against the application settings, needs
            // confirmation: the save then runs only from the dialog's OK callback, and Cancel
            // leaves the data unsaved.
            if (mData.IsNewAmountMoreThanCapacity(appSettings))
            {
                // Show confirmation
                EventHandler<Android.Content.DialogClickEventArgs> posClick = async (obj, e) =>
                {
                    // The progress bar shows while the controller saves, and IsLoading is reset
                    // after the result is handled, whatever the outcome.
                    IsLoading = true;
                    MilezoEventArgs<MasterChangeInfo> eventArgs = await mController.SetData(mData);
                    HandleSetData(eventArgs);
                    IsLoading = false;
                };

                CreateAndShowAlert(Strings.App_Warning_Title, $"{SiloMngtStrings.FillLevel_AmountMoreThanCapacity} {Strings.App_Warning_Continue_Content}", Strings.App_OK, posClick, Strings.App_Cancel);
            }
            else
            {
                IsLoading = true;
                MilezoEventArgs<MasterChangeInfo> eventArgs = await mController.SetData(mData);
                HandleSetData(eventArgs);
                IsLoading = false;
            }
        }

        private void DeleteData()
        {
            // Show confirmation
            EventHandler<Android.Content.DialogClickEventArgs> posClick = async (s, e) =>
            {
                IsLoading = true;
                MilezoEventArgs<MasterChangeInfo> eventArgs = await mController.DeleteData(mData);
                HandleRemoveData(eventArgs);
                IsLoading = false;
            };

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, posClick, Strings.App_Cancel);
        }
    }
}
