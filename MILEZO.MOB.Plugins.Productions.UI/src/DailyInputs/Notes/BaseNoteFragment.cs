/*
 * Hosts a pager of daily notes for one production batch day, with back and next buttons, a page
 * counter, a save menu item and an attachment screen per note. A controller from the subclass
 * loads, creates, saves and serializes notes; an adapter from the subclass renders them in the
 * ViewPager. The IsLoading, Data and Position setters push changes to the views, but each update
 * runs on the UI thread and only while the fragment is resumed, so OnResume replays all three.
 * Back, next and page events are wired in OnResume and unwired in OnPause. The attachment flow
 * checks storage permission first and returns its result through OnActivityResult.
 */
using Android.OS;
using Android.Support.V4.View;
using System;
using System.Collections.Generic;
using MOB.Common.Data;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using Android.Views;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes;
using MILEZO.MOB.UI.Widget;
using Android.Widget;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Attachments;
using Android.Content;
using MILEZO.MOB.Common;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using Application = Android.App.Application;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Notes
{
    /// <summary>
    /// Subclasses supply the controller and adapter, and both are fetched in OnCreate. The adapter
    /// is fetched after Data is set, so the first Data assignment finds mAdapter null and does not
    /// touch it.
    /// </summary>
    internal abstract class BaseNoteFragment<TData, TDataManager> : ActionBarFragment where TData : class, MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.INote, new() where TDataManager : IFarmContextModelManager<TData>
    {
        /// <summary>
        /// Identifies the attachment activity's result in OnActivityResult; other request codes are
        /// ignored.
        /// </summary>
        private static readonly int REQUEST_CODE_ATTACHMENT_INPUT = 101;

        private IMenuItem mMenuDone;
        /// <summary>
        /// True while a storage permission request started by ShowAttachmentScreen has not yet
        /// reached its authorized or denied callback.
        /// </summary>
        private bool mOnResumedPermissionCheck;
        /// <summary>
        /// Stays true until a load succeeds, so OnResume fetches again after a failed load.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// Index of the note waiting for the attachment screen, or -1 when none is pending.
        /// </summary>
        private int mOnResumeShowAttachmentPosition = -1;

        private MILEZOProgressBar mProgressBar;
        private MilezoButton mBtnBack;
        private MilezoButton mBtnNext;
        private ViewPager mViewPager;
        private TextView mTxtPage;


        private BaseNoteController<TData, TDataManager> mController;
        private BaseNoteAdapter<TData, TDataManager> mAdapter;

        private ProductionData mProdData;
        private int mBatchDay;
        private Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        private NoteDataList<TData> mData;
        /// <summary>
        /// -1 means no page is selected, which is the value new fragments start with through
        /// CreateArgument.
        /// </summary>
        private int mPosition = -1;

        public abstract BaseNoteController<TData, TDataManager> GetController();
        public abstract BaseNoteAdapter<TData, TDataManager> GetAdapter();

        public override string ActionBarTitle
        {
            get { return mController.GetTitle(mBatchDay); }
        }

        /// <summary>
        /// The setter refreshes the views only when the value actually changes.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;

                    UpdateUiLoading();
                }
            }
        }

        /// <summary>
        /// Assigning the same list instance again does not refresh the adapter; in-place changes
        /// need UpdateUiData or NotifyDataSetChanged called directly.
        /// </summary>
        public NoteDataList<TData> Data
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

        /// <summary>
        /// Changing the value moves the pager and recomputes the buttons and counter; setting the
        /// same value does nothing, so callers that must refresh anyway call UpdateUiPosition
        /// themselves.
        /// </summary>
        public int Position
        {
            get { return mPosition; }
            set
            {
                if (mPosition != value)
                {
                    mPosition = value;

                    UpdateUiPosition();
                }
            }
        }

        /// <summary>
        /// Next stays enabled below the per-day limit. If MAX_NOTE_PER_DAY were 5, positions 0 to 3
        /// enable it and position 4 disables it. -1 also enables it, so the first note can be added
        /// from an empty list.
        /// </summary>
        private bool CanGoNext => (Position == -1) || Position < AppConstants.MAX_NOTE_PER_DAY - 1;

        /// <summary>
        /// Sets Enabled on both buttons, and so does UpdateUiPosition. Whichever of the two posted
        /// runnables executes last decides the final state.
        /// </summary>
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mBtnBack.Enabled = !IsLoading;
                    mBtnNext.Enabled = !IsLoading && CanGoNext;

                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;

                    UpdateUiMenuSave();
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Data = mData;
                }
            });
        }

        private void UpdateUiPosition()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mViewPager.SetCurrentItem(Position, true);

                    mBtnBack.Enabled = Position > 0;
                    mBtnNext.Enabled = CanGoNext;

                    //Set Next Button Image
                    mBtnNext.SetImageSrc(Position < Data.Count - 1 ? Resource.Drawable.ico_button_next : Resource.Drawable.ico_button_add);

                    if (Data.Count > 0)
                    {
                        // Pages are shown one-based: Position 1 of 3 notes reads "2/3".
                        mTxtPage.Text = $"{Position + 1}/{Data.Count}";
                    }
                    else
                    {
                        mTxtPage.Text = string.Empty;
                    }  

                    // Users with write permission always see both buttons. Read-only users lose
                    // next on the last of several notes, and lose both buttons when there is a
                    // single note. Otherwise both buttons are shown.
                    if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_NOTE))
                    {
                        mBtnBack.Visibility = ViewStates.Visible;
                        mBtnNext.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        if ((Position == 0) && (Data.Count == 1))
                        {
                            mBtnBack.Visibility = ViewStates.Gone;
                            mBtnNext.Visibility = ViewStates.Gone;
                        }
                        else if ((Position == (Data.Count - 1)) && (Data.Count > 1))
                        {
                            mBtnBack.Visibility = ViewStates.Visible;
                            mBtnNext.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            mBtnBack.Visibility = ViewStates.Visible;
                            mBtnNext.Visibility = ViewStates.Visible;
                        }
                    }
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuDone != null)
                {
                    mMenuDone.SetEnabled(!IsLoading);
                }
            });
        }

        /// <summary>
        /// Builds the initial arguments: the production data as JSON, the batch day, and Position
        /// -1 for no page selected.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            Bundle args = new Bundle();
            args.PutString("mProdData", ObjectToJsonExtensions.Serialize(prodData));
            args.PutInt("mBatchDay", batchDay);

            args.PutInt("Position", -1);

            return args;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // The keys must match the ones read back in OnCreate. Notes go through the
            // controller's own serialization rather than plain JSON.
            outState.PutString("mProdData", ObjectToJsonExtensions.Serialize(mProdData));
            outState.PutInt("mBatchDay", mBatchDay);

            outState.PutInt("Position", Position);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", mController.SaveInstanceState(Data));
            outState.PutString("ViewStates", ObjectToJsonExtensions.Serialize(mViewStates));
            outState.PutBoolean("mOnResumedPermissionCheck", mOnResumedPermissionCheck);
            outState.PutInt("mOnResumeShowAttachmentPosition", mOnResumeShowAttachmentPosition);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller is needed before the saved state is restored, because it deserializes
            // Data.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(savedInstanceState.GetString("mProdData"));
                mBatchDay = savedInstanceState.GetInt("mBatchDay");

                Position = savedInstanceState.GetInt("Position");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // The saved IsLoading value is not read back. Loading restarts as false, and
                // mIsFirstLoad alone decides whether OnResume fetches again.
                IsLoading = false;
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
                mViewStates = ObjectToJsonExtensions.Deserialize<Dictionary<string, PropertyEditingState>>(savedInstanceState.GetString("ViewStates"));
                mOnResumedPermissionCheck = savedInstanceState.GetBoolean("mOnResumedPermissionCheck");
                mOnResumeShowAttachmentPosition = savedInstanceState.GetInt("mOnResumeShowAttachmentPosition");
            }
            else
            {
                mProdData = ObjectToJsonExtensions.Deserialize<ProductionData>(Arguments.GetString("mProdData"));
                mBatchDay = Arguments.GetInt("mBatchDay");

                Position = Arguments.GetInt("Position");
                // A new fragment starts with an empty list and keeps mIsFirstLoad at its default
                // true, so the first OnResume loads the notes.
                Data = new NoteDataList<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }

            mAdapter = GetAdapter();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_production_note, null);

            mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.note_progressbar);
            mViewPager = v.FindViewById<ViewPager>(Resource.Id.note_viewpager);
            mBtnBack = v.FindViewById<MilezoButton>(Resource.Id.note_btnback);
            mBtnNext = v.FindViewById<MilezoButton>(Resource.Id.note_btnnext);
            mTxtPage = v.FindViewById<TextView>(Resource.Id.note_txtpage);

            mViewPager.Adapter = mAdapter; 
            // Restores the page without animation. It runs before the buttons are shown, and both
            // buttons stay hidden until UpdateUiPosition decides their visibility on resume.
            mViewPager.SetCurrentItem(Position, false);

            mBtnBack.Visibility = ViewStates.Gone;
            mBtnNext.Visibility = ViewStates.Gone;

            // The menu is built in OnCreateOptionsMenu and only gets the save item when the user
            // has write permission.
            HasOptionsMenu = true;

            return v;
        }

        /// <summary>
        /// This is async void, so awaiting here returns control to Android mid-resume. The replays
        /// below may run while the load is still pending, and HandleOnData then posts the result
        /// separately.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Subscribed on every resume and removed in OnPause. The pairing keeps a handler from
            // being attached twice.
            mViewPager.PageSelected += ViewPager_PageSelected;
            mBtnBack.Click += BtnBack_Click;
            mBtnNext.Click += BtnNext_Click;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var data = await mController.GetData(mProdData, mBatchDay);
                {
                    HandleOnData(data);
                }
                // This line is reached after both success and error. Only a success clears
                // mIsFirstLoad, so an error leaves the next resume to retry.
                IsLoading = false;
            }

            // The setters skipped their view work while the fragment was not resumed, so the
            // current state is pushed again here.
            UpdateUiLoading();
            UpdateUiData();
            UpdateUiPosition();

            // The flag is still set when the storage permission flow left and resumed the fragment
            // before the authorized or denied callback ran, so the request is repeated for the same note.
            if (mOnResumedPermissionCheck)
            {
                ShowAttachmentScreen(mOnResumeShowAttachmentPosition);
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled when the fragment leaves the foreground.
            mController.CancelAllRequests();
            
            mViewPager.PageSelected -= ViewPager_PageSelected;
            mBtnBack.Click -= BtnBack_Click;
            mBtnNext.Click -= BtnNext_Click;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only a successful result from the attachment activity is applied; a cancelled result
            // leaves the note unchanged.
            if ((resultCode == (int)Android.App.Result.Ok) && (requestCode == REQUEST_CODE_ATTACHMENT_INPUT))
            {

                //Update Attachment Tracking
                var nd = Data.GetData(Position);                
                // The returned attachment list is stored on the note at the current Position. The
                // adapter is then told to redraw it.
                nd.AttachmentTracking = ObjectToJsonExtensions.Deserialize<CrudObjData<Attachment>>(data.GetStringExtra(AttachmentInputActivity.RESULT_DATA));

                mAdapter.NotifyDataSetChanged();
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Clears the menu so items are not duplicated when it is rebuilt.
            menu.Clear();

            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_NOTE))
            {
                inflater.Inflate(Resource.Menu.menu_production_note, menu);

                // mMenuDone stays null without write permission. Save then cannot be selected, and
                // UpdateUiMenuSave does nothing.
                mMenuDone = menu.FindItem(Resource.Id.production_note_menu_save);

                mMenuDone.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Save);

                // Applies the current loading state to the new item, since the menu may be created
                // while a load or save is running.
                UpdateUiMenuSave();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuDone != null && mMenuDone.ItemId == item.ItemId)
            {
                SaveBatchNote();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            // Swipes and programmatic page changes both funnel through here, keeping Position in
            // step with the pager.
            Position = e.Position;
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            // The button moves the pager only; Position then follows through
            // ViewPager_PageSelected.
            mViewPager.SetCurrentItem(Position - 1, true);
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            // On the last page, a new note is appended first so the next page exists. On an empty
            // list, Position -1 equals Count - 1 = -1, so the first note is added and Position
            // becomes 0.
            if (Position == Data.Count - 1)
            {
                AddNewData();
            }
           
            mViewPager.SetCurrentItem(Position + 1, true);
        }

        /// <summary>
        /// A successful save closes the hosting activity, and an error shows the message in an
        /// alert. Other states are ignored.
        /// </summary>
        private void HandleSetBatchNote(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
                default:
                    //Do nothing
                    break;
            }
        }

        /// <summary>
        /// Routes controller updates through the same handling as the initial load.
        /// </summary>
        private void Controller_NoteDataUpdated(MilezoEventArgs<NoteDataList<TData>> e)
        {
            HandleOnData(e);
        }

        private void HandleOnData(MilezoEventArgs<NoteDataList<TData>> e)
        {
            // Posted to the UI thread because the result may arrive on another thread.
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case ResultState.Success:
                        Data = e.Data;
                        // Selects the last note. With 3 notes Position becomes 2 and the counter
                        // reads "3/3"; with none it becomes -1.
                        Position = Data.Count - 1;

                        mIsFirstLoad = false;
                        break;
                    case ResultState.Error:
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                        break;
                    default:
                        //Do nothing
                        break;
                }
            });
        }

        /// <summary>
        /// Loading is set around the save, which disables the save item and both buttons until the
        /// controller answers.
        /// </summary>
        private async void SaveBatchNote()
        {
            IsLoading = true;
            MilezoEventArgs data = await mController.SetData(Data);
            {
                HandleSetBatchNote(data);
            }
            IsLoading = false;
        }

        /// <summary>
        /// Does nothing unless the fragment is resumed and position points at an existing note.
        /// </summary>
        public void ShowAttachmentScreen(int position)
        {
            if (IsResumed)
            {
                if (Data.Count > position)
                {
                    string[] permissions = new string[] { "android.permission.READ_EXTERNAL_STORAGE" };
                    Action handleAuthorized = () =>
                    {
                        //Show Attachment Screen                        
                        InternalShowAttachmentScreen(position);

                        mOnResumedPermissionCheck = false;
                        mOnResumeShowAttachmentPosition = -1;
                    };
                    Action handleDenied = () =>
                    {
                        mOnResumedPermissionCheck = false;
                        mOnResumeShowAttachmentPosition = -1;
                    };

                    // These are set before asking for permission and cleared in the authorized or
                    // denied callback. They are saved in OnSaveInstanceState, so a recreation
                    // during the permission dialog still reopens the attachment screen on resume.
                    mOnResumedPermissionCheck = true;
                    // Both are set before the request. If the fragment is paused before a callback
                    // runs, OnResume sees the flag and requests again for the same note.
                    mOnResumeShowAttachmentPosition = position;

                    //Self Check Permission.
                    RequestPermissionAndExecute(permissions, Strings.Attachment_Permission_Storage_ContinueDescription, Strings.Attachment_Permission_Storage_SettingDescription, handleAuthorized, handleDenied);                    
                }
            }
        }

        private void InternalShowAttachmentScreen(int position)
        {
            // The range is checked again because the permission callback can run after the list
            // has changed.
            if (Data.Count > position)
            {
                NoteData<TData> nd = Data.GetData(position);
                string title = string.Format(ProductionsStrings.DailyInput_Title,
                                              ProductionsStrings.DailyInput_NotePhoto_Title,
                                              mBatchDay);

                Intent intent = new Intent(Activity, typeof(AttachmentInputActivity));
                intent.PutExtra(AttachmentInputActivity.BUNDLE_TITLE, title);
                // The note's failed upload ids and messages go along with its current attachments,
                // so the attachment screen can show them.
                intent.PutStringArrayListExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_IDS, nd.UploadedFailedAttachmentIds);
                intent.PutExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_MESSAGE, ObjectToJsonExtensions.Serialize(nd.UploadedFailedAttachmentMessage));
                intent.PutExtra(AttachmentInputActivity.BUNDLE_ATTACHMENT, ObjectToJsonExtensions.Serialize(nd.AttachmentTracking));
                intent.PutExtra(AttachmentInputActivity.BUNDLE_MAX, AppConstants.MAX_ATTACHMENT_PER_NOTE);
                intent.PutExtra(AttachmentInputActivity.BUNDLE_MODE, 2);
                // The result comes back to OnActivityResult under REQUEST_CODE_ATTACHMENT_INPUT.
                StartActivityForResult(intent, REQUEST_CODE_ATTACHMENT_INPUT);
            }
        }

        private void AddNewData()
        {
            // The controller builds the new note for this production and batch day; it is appended
            // at the end of the list.
            NoteData<TData> nd = mController.CreateNewData(mProdData, mBatchDay);
            Data.Add(nd);
            mAdapter.NotifyDataSetChanged();

            // Only the empty-list case selects a page here. Otherwise BtnNext_Click moves to the
            // new page.
            if (Position == -1)
            {
                Position = 0;
            }
        }

        /// <summary>
        /// Copies only the note text into the stored note. The tracking then records the change
        /// against the note object and the property's metadata id.
        /// </summary>
        public void Update(int position, NoteData<TData> data)
        {
            if(Data.Count > position)
            {
                NoteData<TData> nd = Data.GetData(position);
                nd.NoteProperty.Value = data.NoteProperty.Value;
                nd.NoteTracking.Update(nd.NoteProperty.Obj, nd.NoteProperty.Metadata.Id);
                // Data and Position are unchanged, so their setters would not fire. The refresh is
                // called directly instead.
                UpdateUiData();
                UpdateUiPosition();
            }
        }

        /// <summary>
        /// The range check uses position, but the note is removed by the id of the passed note.
        /// </summary>
        public void Delete(int position, NoteData<TData> data)
        {
            int countBefore = Data.Count;

            if (countBefore > position)
            {
                Data.Delete(data.NoteProperty.Obj.Id);
                UpdateUiData();
                mAdapter.NotifyDataSetChanged();

                // When the deleted note was the last page, the selection steps back. With 3 notes
                // on index 2, Position becomes 1; deleting the only note gives -1.
                if (Position == (countBefore - 1))
                {
                    Position = Position - 1;
                }
                else
                {
                    // Otherwise Position keeps its value, so the setter would not fire. The
                    // counter and buttons are refreshed for the new count directly.
                    UpdateUiPosition();
                }
            }
        }
    }
}
