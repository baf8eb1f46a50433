/*
 * Android fragment where the user fills in a new feed delivery for one silo and saves it through a
 * controller taken from the app container. On the first resume it loads the delivery data for the
 * silo and pushes it into a RecyclerView adapter, showing a progress bar while the request runs.
 * Edits come back through adapter events: a component change asks the controller to rebuild a
 * dependent property, and tapping the attachment row opens an attachment screen whose result is
 * written back into the data. Saving passes error, fill-level and component-change checks before
 * the controller is called, and the activity finishes on success. Scroll offsets, loading flag,
 * data, row position and per-property view states go into the saved-instance bundle and are read
 * back in OnCreate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FeedDeliveries.Controllers.Add;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery
{
    internal class FeedDeliveryNewFragment : PropertyEditingFragment
    {
        public override string ActionBarTitle => SiloMngtStrings.FeedDelivery_Title;

        /// <summary>
        /// Matched in OnActivityResult to recognise the result coming back from the attachment
        /// input screen.
        /// </summary>
        private static readonly int REQUEST_CODE_ATTACHMENT_INPUT = 101;

        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;

        private string mSiloId;

        /// <summary>
        /// Stays true until a load finishes without being cancelled; OnResume only fetches data
        /// while it is true.
        /// </summary>
        private bool mIsFirstLoad;

        private SiloFeedDeliveryController mController;
        private FeedDeliveryNewAdapter mAdapter;

        /// <summary>
        /// Starts at -1 and is overwritten from the recycler view in OnSaveInstanceState, then read
        /// back in OnCreate.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        /// <summary>
        /// Editing state per property, keyed by string; handed to the adapter, searched for errors
        /// before saving and serialized into the bundle.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Adapter position of the attachment row while the attachment screen is open;
        /// OnActivityResult sets it back to -1.
        /// </summary>
        private int mPosition;

        private bool mIsLoading;
        /// <summary>
        /// The setter refreshes the progress bar only when the value really changes, so assigning
        /// the current value again does nothing.
        /// </summary>
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        private FeedDeliveryData mData;
        /// <summary>
        /// A value that differs from the current one by != is stored and pushed to the adapter; an
        /// equal value is ignored.
        /// </summary>
        public FeedDeliveryData Data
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

        void UpdateUiIsLoading()
        {
            // Posted to the UI thread and skipped when the fragment is not resumed; OnResume calls
            // it again so the bar is brought up to date.
            RunOnUiThread(delegate
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(delegate
            {
                if (IsResumed)
                {
                    // The adapter is still null before OnCreateView runs; OnResume pushes the data
                    // again once it exists.
                    if (mAdapter != null)
                        mAdapter.Datas = mData;
                }
            });
        }

        /// <summary>
        /// Silo id and first-load flag go into Arguments; OnCreate reads them only when there is no
        /// saved state.
        /// </summary>
        public static FeedDeliveryNewFragment NewInstance(string siloId)
        {
            var instance = new FeedDeliveryNewFragment();
            var bundle = new Bundle();
            bundle.PutString("mSiloId", siloId);
            bundle.PutBoolean("mIsFirstLoad", true);
            instance.Arguments = bundle;
            return instance;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Offsets come from the live recycler view when it exists; otherwise the values
            // restored earlier are saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mSiloId", mSiloId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns the data into a string so it fits in the bundle; OnCreate
            // reverses this with RestoreInstanceState.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            outState.PutInt("mPosition", mPosition);
            if (mAdapter != null)
            {
                // Takes the adapter's current view states so edits made since creation survive
                // recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Resolved before the branch because the restore path needs the controller to rebuild
            // Data.
            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<SiloFeedDeliveryController>();
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                mSiloId = savedInstanceState.GetString("mSiloId");
                // Loading is reset on restore; a request from before recreation does not carry
                // over, and a still-true mIsFirstLoad makes OnResume load again.
                IsLoading = false;
                var temp = savedInstanceState.GetString("Data");
                Data = mController.RestoreInstanceState(temp);
                mPosition = savedInstanceState.GetInt("mPosition");
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mSiloId = Arguments.GetString("mSiloId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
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
            var root = inflater.Inflate(Resource.Layout.fragment_silo_activity, null);
            mRecyclerView = root.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            mProgressBar = root.FindViewById<MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);

            // The same new adapter is stored in the base Adapter property and the local field.
            Adapter = mAdapter = new FeedDeliveryNewAdapter(mData);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Applies the scroll offsets read in OnCreate to the children of the recycler view.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed so OnCreateOptionsMenu is called and the save item appears.
            HasOptionsMenu = true;
            return root;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so the handlers are attached only while the
            // fragment is resumed.
            mAdapter.RowClicked += Adapter_RowClicked;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
            if (mIsFirstLoad)
            {
                IsLoading = true;
                MilezoEventArgs<FeedDeliveryData> getData = await mController.GetData(mSiloId);
                HandleGetData(getData);
                // If the request was cancelled, for example by CancelAllRequests in OnPause, the
                // flag stays true and the next resume loads again; otherwise loading is not
                // repeated.
                mIsFirstLoad = getData.IsCancelled;
                IsLoading = false;
            }
            // Pushes the loading state and data again, because updates made while the fragment was
            // not resumed were skipped.
            UpdateUiIsLoading();
            UpdateUiData();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Cancels outstanding controller requests, which lets an awaited GetData report
            // cancellation so the load is retried later.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= Adapter_RowClicked;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == REQUEST_CODE_ATTACHMENT_INPUT)
            {
                if (resultCode == (int)Result.Ok)
                {
                    // The returned attachment set replaces the tracked one; the row at mPosition
                    // then shows its count, e.g. three attachments give the value 3.
                    Data.AttachmentTracking = data.GetStringExtra(AttachmentInputActivity.RESULT_DATA).Deserialize<MILEZO.MOB.Core.ResourcesData.CrudObjData<MILEZO.MOB.Data.Attachments.Attachment>>();
                    mAdapter.UpdateNumericProperty(mPosition, Data.AttachmentTracking.Objects.Count);
                }
                // Reset whether the user confirmed or cancelled the attachment screen.
                mPosition = -1;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_silo_activity_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.silo_activity_add_menu_save);
            mMenuSave.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // The first view state flagged with an error blocks saving and its message is
                // shown; the checks below run only when there is none.
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (error != null)
                {
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, error.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                }
                else if (!mController.CheckFillLevelRequirement(mData))
                {
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                        SiloMngtStrings.FeedDelivery_FillLevelRequired,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                }
                else if (mData.IsSiloComponentChanged())
                {
                    // With a changed component, saving happens only if the user confirms the
                    // warning with OK.
                    EventHandler<Android.Content.DialogClickEventArgs> ok = delegate (object obj, Android.Content.DialogClickEventArgs e)
                    {
                        SetData();
                    };
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Warning_Title,
                        $"{SiloMngtStrings.FeedDelivery_ComponentChanged} {MILEZO.MOB.Core.Resources.Strings.App_Warning_Continue_Content}",
                        MILEZO.MOB.Core.Resources.Strings.App_OK, ok, MILEZO.MOB.Core.Resources.Strings.App_Cancel);
                }
                else
                {
                    SetData();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Only a change to the component id property triggers a rebuild; the controller returns
        /// the property the adapter must refresh.
        /// </summary>
        void HandleAfterPropertyChanged(IObjProperty obj)
        {
            if (obj.Metadata.Id == ComponentIdProperty.METADATA_ID)
            {
                var rebuildProperty = mController.HandleComponentUpdated(Data);
                mAdapter.NotifyPropertyChanged(rebuildProperty);
            }
        }

        void Adapter_RowClicked(int position, ViewType type, IObjProperty property)
        {
            // The attachment row opens its own screen; every other row goes to the base
            // HandleRowClick.
            if (property.Metadata.Id == AttachmentProperty.METADATA_ID)
            {
                ShowAttachmentInputScreen(position);
                return;
            }
            HandleRowClick(position, type, property);
        }

#pragma warning disable IDE1006 // Naming Styles
        private void HandleGetData(MilezoEventArgs<FeedDeliveryData> getData)
#pragma warning restore IDE1006 // Naming Styles
        {
            // States other than Success and Error leave the data unchanged and show nothing.
            switch (getData.State)
            {
                case ResultState.Success:
                    Data = getData.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, getData.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Activity can be null if the fragment was detached before the save finished;
                    // then nothing is finished.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                        e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // Ignores a second save tap while a load or save is still running.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            MilezoEventArgs setData = await mController.SetData(Data);
            HandleSetData(setData);
            IsLoading = false;
        }

        void ShowAttachmentInputScreen(int position)
        {
            // Remembered so OnActivityResult updates the row that was tapped.
            mPosition = position;
            var intent = new Intent(Activity, typeof(AttachmentInputActivity));
            intent.PutExtra(AttachmentInputActivity.BUNDLE_TITLE,
                SiloMngtStrings.FeedDeliveryAttachment_Title);
            intent.PutStringArrayListExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_IDS,
                Data.UploadedFailedAttachmentIds);
            intent.PutExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_MESSAGE,
                Data.UploadedFailedAttachmentMessage.Serialize());
            intent.PutExtra(AttachmentInputActivity.BUNDLE_ATTACHMENT, Data.AttachmentTracking.Serialize());
            // Passes the attachment limit along with the current and failed attachments so the
            // screen can enforce it.
            intent.PutExtra(AttachmentInputActivity.BUNDLE_MAX, MILEZO.MOB.Common.AppConstants.MAX_ATTACHMENT_PER_NOTE);
            intent.PutExtra(AttachmentInputActivity.BUNDLE_MODE, 2);
            StartActivityForResult(intent, REQUEST_CODE_ATTACHMENT_INPUT);
        }
    }
}
