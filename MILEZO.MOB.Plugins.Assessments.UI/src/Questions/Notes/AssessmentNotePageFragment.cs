/*
 * Shows one page of the assessment note editor: the note text of an AssessmentNoteData and a count
 * of attached photos. The text is editable or read-only depending on the broiler-note write
 * permission. The page's position and serialized data travel in the fragment arguments and are
 * restored through AssessmentNoteController in OnCreate. Changing IsLoading, Data or Position
 * refreshes the views, but each refresh is posted to the UI thread and skipped unless the fragment
 * is resumed, so OnResume repeats both refreshes to catch up. User edits are written back into
 * Data.Answer.Notes and reported to the host through INoteListener.
 */
using System;
using Android.OS;
using Android.Transitions;
using Android.Views;
using System.Text;
using Android.Content.PM;
using Android.Content;
using Android.Media;
using Android.Provider;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Widget;
using Android.Support.V4.App;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Android.Graphics;
using Android.Support.V4.Content;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Permissions;
using Android.Views.InputMethods;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.Core.Questions.Notes;
namespace MILEZO.MOB.Plugins.Assessments.UI.Questions.Notes
{
    class AssessmentNotePageFragment : BaseFragment
    {
        /// <summary>
        /// Implemented by the host; the fragment gets it by casting the attached context, and
        /// callbacks are dropped when the host does not implement it.
        /// </summary>
        public interface INoteListener
        {
            void ViewAddedPhotoClick(object sender, EventArgs e);
            void OnNoteAttachmentFailed(object sender, EventArgs e);
            void OnUpdateNote(object sender, EventArgs e);
        }

        const int TAKE_IMAGE_REQUEST_CODE = 1;
        const int SELECT_IMAGE_REQUEST_CODE = 2;

        NoteEditText mNoteEditText;
        NoteViewText mNoteViewText;
        TextView mTxtPhotoStatus;
        AssessmentNoteController mController;

        INoteListener mListener;
		
		
		bool mIsLoading;
		/// <summary>
		/// While true, all three controls are disabled, and setting it false enables them again;
		/// reassigning the same value does nothing.
		/// </summary>
		public bool IsLoading
		{
            get 
            { 
                return mIsLoading; 
            }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
		}
		
		AssessmentNoteData mData;
		public AssessmentNoteData Data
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
		/// Starts at 0, so assigning 0 leaves the value unchanged and skips the refresh.
		/// </summary>
		int mPosition;
		public int Position
		{
			get { return mPosition; }
            set
            {
                if (mPosition != value)
                {
                    mPosition = value;
                    UpdateUiData();
                }
            }
		}
		
		void UpdateUiLoading()
		{
            RunOnUiThread(delegate
                {
                    if (IsResumed)
                    {
                    	mNoteEditText.Enabled = !IsLoading;
                    	mNoteViewText.Enabled = !IsLoading;
                    	mTxtPhotoStatus.Enabled = !IsLoading;
                    }
                });
		}
		
		void UpdateUiData()
		{
            RunOnUiThread(delegate
                {
                    if (IsResumed && Data != null)
                    {
                    	int photoCount = Data.Attachments.Count;
                    	
                    	// The handler is detached while Text is set from code; otherwise the
                    	// assignment would be taken as a user edit, written back to Data and
                    	// reported through OnUpdateNote. Reattaching leaves exactly one
                    	// subscription, matching the one added in OnResume.
                    	mNoteEditText.TextChanged -= NoteEditText_TextChanged;
                    	mNoteEditText.Text = Data.Answer.Notes;
                    	mNoteEditText.SetMaxLength(Data.NOTE_LENGTH);
                    	mNoteEditText.TextChanged += NoteEditText_TextChanged;
                    	
                        mNoteViewText.Text = Data.Answer.Notes;

                    	// The attachment count fills the localized format, so two attachments put
                    	// 2 into its placeholder.
                    	mTxtPhotoStatus.Text = string.Format(AssessmentStrings.Note_PhotoAdded, photoCount);
                    }
                });
		}
		

        #region Static
        public static AssessmentNotePageFragment NewInstance(int position, AssessmentNoteData data)
        {
            AssessmentNotePageFragment fragment = new AssessmentNotePageFragment();
            fragment.Arguments = CreateArgument(position, data);

            return fragment;
        }
        /// <summary>
        /// Data must be non-null, because it is serialized into the bundle as a string under
        /// "Data".
        /// </summary>
        internal static Bundle CreateArgument(int position, AssessmentNoteData data)
        {
            Bundle args = new Bundle();
            args.PutInt("Position", position);
            args.PutString("Data", data.Serialize());
            return args;
        }

        #endregion Static

        #region BaseFragment Event

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Let fragment and activity restore it's data member and view state.
            base.OnSaveInstanceState(outState);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<AssessmentNoteController>();

            Position = Arguments.GetInt("Position");
            // Both setters fire here before any view exists, and their refreshes do nothing
            // because the fragment is not yet resumed; OnResume applies them.
            Data = mController.RestorePageData(Arguments.GetString("Data"));
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            mListener = context as INoteListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with no parent, so root layout attributes that depend on a parent are not
            // applied.
            View view = inflater.Inflate(Resource.Layout.fragment_assessment_note_page, null);

            mNoteEditText = view.FindViewById<NoteEditText>(Resource.Id.note_page_edittext);
            mNoteViewText = view.FindViewById<NoteViewText>(Resource.Id.note_page_viewtext);
            mTxtPhotoStatus = view.FindViewById<TextView>(Resource.Id.note_page_txtphotocount);
            
            // With write permission the editor is shown and the read-only view is removed from
            // layout. Without it, the editor is hidden but still takes its space while the
            // read-only view is shown.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_NOTE))
            {
            	mNoteEditText.Visibility = ViewStates.Visible;
            	mNoteViewText.Visibility = ViewStates.Gone;
            }
            else
            {
            	mNoteEditText.Visibility = ViewStates.Invisible;
            	mNoteViewText.Visibility = ViewStates.Visible;
            }

            // Tells the host to include this fragment in options menu callbacks.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            mNoteEditText.TextChanged += NoteEditText_TextChanged;
            mTxtPhotoStatus.Click += ViewAddedPhoto_Click;
            // Refreshes skipped while the fragment was not resumed are applied here, now that the
            // views exist.
            UpdateUiLoading();
            UpdateUiData();
        }

        public override void OnPause()
        {
            base.OnPause();

            mNoteEditText.TextChanged -= NoteEditText_TextChanged;
            mTxtPhotoStatus.Click -= ViewAddedPhoto_Click;
        }

        void ViewAddedPhoto_Click(object sender, EventArgs e)
        {
            if (mListener != null)
                mListener.ViewAddedPhotoClick(this, e);
        }

        void NoteEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Data is assumed to be set; every keystroke replaces the stored note with the whole
            // current text before the host is told.
            Data.Answer.Notes = mNoteEditText.Text;
            if (mListener != null)
                mListener.OnUpdateNote(this, e);
        }

        void Controller_NoteDataUpdated(MilezoEventArgs<AssessmentNoteData> e)
        {
            HandleOnData(e);
        }

        /// <summary>
        /// Only Success changes state, replacing Data and so refreshing the page; Error and
        /// Cancelled show an alert with the error message, and InProgress is ignored.
        /// </summary>
        private void HandleOnData(MilezoEventArgs<AssessmentNoteData> e)
        {
            RunOnUiThread(delegate
                {
                    switch (e.State)
                    {
                        case ResultState.InProgress:
                            break;

                        case ResultState.Success:
                            Data = e.Data;
                            break;

                        case ResultState.Error:
                        case ResultState.Cancelled:
                            CreateAndShowAlert(
                                Strings.App_Error_Title, 
                                e.ErrData.Message,
                                Strings.App_OK);
                            break;
                    }
                });
        }

        #endregion BaseFragment Event

        /// <summary>
        /// Writes the fields directly, bypassing the change checks, so the page is refreshed even
        /// when the same data instance is passed again.
        /// </summary>
        public void SetData(int position, AssessmentNoteData data)
        {
            mPosition = position;
            mData = data;
            UpdateUiData();
        }
    }
}
