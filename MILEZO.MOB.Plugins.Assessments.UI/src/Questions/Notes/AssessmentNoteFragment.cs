/*
 * Edits one assessment note in a single-page ViewPager. The first resume loads the note data
 * through AssessmentNoteController, and loading stays pending until a load succeeds. Attachments
 * are edited in AttachmentInputActivity after the storage permission is granted, and a pending
 * permission request is replayed on resume. Saving sends the serialized data back to the host
 * activity as its result and finishes it. The Data, Position and IsLoading setters refresh the UI
 * only when the value changes and the fragment is resumed, so OnResume calls every refresh method
 * again to show anything set while it was not resumed.
 */
namespace MILEZO.MOB.Plugins.Assessments.UI.Questions.Notes
{
	using System;
	using System.Collections.Generic;
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Support.V4.View;
	using Android.Views;
	using Common;
	using MILEZO.MOB.Core.ResourcesData;
	using Core.Questions.Notes;
	using Core.Resources;
	using MILEZO.MOB.Core.Resources;
	using Data.Assessments.Answers;
	using Data.Attachments;
	using Data.Permissions;
	using MILEZO.MOB.UI;
	using Resource = MILEZO.MOB.Plugins.Assessments.UI.Resource;
	using MILEZO.MOB.UI.Inputs;
	using MILEZO.MOB.UI.Widget;
	using Widget = MILEZO.MOB.UI.Widget;
	using Property = MILEZO.MOB.UI.Property;

	internal class AssessmentNoteFragment : ActionBarFragment
	{
		#region Constants

		/// <summary>
		/// Ties StartActivityForResult in InternalShowAttachmentScreen to the check in
		/// OnActivityResult.
		/// </summary>
		private static readonly int REQUEST_CODE_ATTACHMENT_INPUT = 101;

		#endregion

		#region Members

		private IMenuItem mMenuDone;

		/// <summary>
		/// True while a storage permission request is outstanding, with the page it was for in
		/// mOnResumeShowAttachmentPosition, where -1 means none; both are saved so OnResume can ask
		/// again after a recreation.
		/// </summary>
		private bool mOnResumedPermissionCheck;

		private MILEZOProgressBar mProgressBar;

		private ViewPager mViewPager;

		private Widget.TextView mNoteTitle;

		private AssessmentNoteController mController;

		private AssessmentNoteAdapter mAdapter;

		private int mAnswerIndex;

		private string mQuestionTitle;

		private AssessmentAnswer mAssessmentAnswer;

		private Dictionary<string, Property.PropertyEditingState> mViewStates;

		private bool mIsLoading;

		/// <summary>
		/// Stays true until a load succeeds in HandleOnData, so an error leads to another load on
		/// the next resume.
		/// </summary>
		private bool mIsFirstLoad = true;
		#endregion

		private int mOnResumeShowAttachmentPosition = -1;

		private AssessmentNoteData mData;

		private int mPosition;

		public override string ActionBarTitle => mController.GetTitle(mAnswerIndex);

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

		public AssessmentNoteData Data
		{
			get
			{
				return mData;
			}
			set
			{
				if (mData != value)
				{
					mData = value;
					UpdateUiData();
				}
			}
		}
		public int Position
		{
			get
			{
				return mPosition;
			}
			set
			{
				if (mPosition != value)
				{
					mPosition = value;
					UpdateUiPosition();
				}
			}
		}

		#region UI 

		/// <summary>
		/// While loading, the progress bar is shown and the save item is disabled; nothing changes
		/// unless the fragment is resumed.
		/// </summary>
		private void UpdateUiLoading()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;

					UpdateUiMenuSave();
				}
			});
		}

		/// <summary>
		/// The adapter notifies the pager only when it receives a different Data reference.
		/// </summary>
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
					mNoteTitle.Text = mQuestionTitle;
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

		#endregion

		/// <summary>
		/// The bundle keys must match the ones OnCreate reads from Arguments, and the pager always
		/// starts on page 0.
		/// </summary>
		public static AssessmentNoteFragment NewInstance(int answerIndex, string questionTitle, AssessmentAnswer assessmentAnswer, AssessmentNoteData assessmentNoteData)
		{
			var newFragment = new AssessmentNoteFragment();
			var bundle = new Bundle();

			bundle.PutString("Data", assessmentNoteData.Serialize());
			bundle.PutString("mAssessmentAnswer", assessmentAnswer.Serialize());
			bundle.PutInt("mAnswerIndex", answerIndex);
			bundle.PutString("mQuestionTitle", questionTitle);
			bundle.PutInt("Position", 0); 

			newFragment.Arguments = bundle;

			return newFragment;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("mAssessmentAnswer", mAssessmentAnswer.Serialize());
			outState.PutInt("mAnswerIndex", mAnswerIndex);
			outState.PutString("mQuestionTitle", mQuestionTitle);
			outState.PutInt("Position", Position);
			outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
			outState.PutBoolean("IsLoading", IsLoading);
			// The controller produces this string, so it must be read back with the controller's
			// RestoreInstanceState and not plain deserialization.
			outState.PutString("Data", mController.SaveInstanceState(Data));
			outState.PutString("ViewStates", mViewStates.Serialize());
			outState.PutBoolean("mOnResumedPermissionCheck", mOnResumedPermissionCheck);
			outState.PutInt("mOnResumeShowAttachmentPosition", mOnResumeShowAttachmentPosition);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = AppState.Instance.Container.GetInstance<AssessmentNoteController>();

			if (savedInstanceState != null)
			{
				mAssessmentAnswer = savedInstanceState.GetString("mAssessmentAnswer").Deserialize<AssessmentAnswer>();
				mAnswerIndex = savedInstanceState.GetInt("mAnswerIndex");
				mQuestionTitle = savedInstanceState.GetString("mQuestionTitle");
				// These setters run before any view exists, and their UI refreshes do nothing
				// because the fragment is not yet resumed.
				Position = savedInstanceState.GetInt("Position");
				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
				IsLoading = savedInstanceState.GetBoolean("IsLoading");
				Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
				mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, Property.PropertyEditingState>>();
				mOnResumedPermissionCheck = savedInstanceState.GetBoolean("mOnResumedPermissionCheck");
				mOnResumeShowAttachmentPosition = savedInstanceState.GetInt("mOnResumeShowAttachmentPosition");
			}
			else
			{
				mAssessmentAnswer = Arguments.GetString("mAssessmentAnswer")?.Deserialize<AssessmentAnswer>();
				mAnswerIndex = Arguments.GetInt("mAnswerIndex");
				mQuestionTitle = Arguments.GetString("mQuestionTitle");
				Position = Arguments.GetInt("Position");
				Data = Arguments.GetString("Data").Deserialize<AssessmentNoteData>();
				mViewStates = new Dictionary<string, Property.PropertyEditingState>();
			}

			// The adapter is built here once Data is set and is attached to each new pager in
			// OnCreateView, so it outlives view recreation.
			mAdapter = new AssessmentNoteAdapter(this, Data);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_assessment_note, null);

			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.note_progressbar);
			mViewPager = view.FindViewById<ViewPager>(Resource.Id.note_viewpager);
			mNoteTitle = view.FindViewById<Widget.TextView>(Resource.Id.note_title);

			mViewPager.Adapter = mAdapter;
			// Jumps to the restored page without animation.
			mViewPager.SetCurrentItem(Position, false);

			HasOptionsMenu = true;

			return view;
		}

		public override async void OnResume()
		{
			base.OnResume();

			// The handler is added here and removed in OnPause, so it is attached exactly once
			// while resumed.
			mViewPager.PageSelected += ViewPager_PageSelected;

			if (mIsFirstLoad)
			{
				IsLoading = true;
				// The method is async void, so the lifecycle does not wait for this load;
				// HandleOnData applies the result on the UI thread.
				var result = await mController.GetData(mAssessmentAnswer, Data);
				HandleOnData(result);
				IsLoading = false;
			}

			// Refreshes the loading, data and page state that was set while the fragment was not
			// resumed.
			UpdateUiLoading();
			UpdateUiData();
			UpdateUiPosition();

			if (mOnResumedPermissionCheck)
			{
				ShowAttachmentScreen(mOnResumeShowAttachmentPosition);
			}
		}

		public override void OnPause()
		{
			base.OnPause();

			mController.CancelAllRequests();

			mViewPager.PageSelected -= ViewPager_PageSelected;
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			// Only an OK result from the attachment screen is used; the new tracking replaces the
			// old, and NotifyDataSetChanged passes the data on to the page through
			// GetItemPosition.
			if (resultCode == (int)Result.Ok && requestCode == REQUEST_CODE_ATTACHMENT_INPUT)
			{
				Data.AttachmentTracking = data.GetStringExtra(AttachmentInputActivity.RESULT_DATA).Deserialize<CrudObjData<Attachment>>();

				mAdapter.NotifyDataSetChanged();
			}
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			menu.Clear();

			// Without write permission no menu is inflated, so mMenuDone stays null and
			// OnOptionsItemSelected hands every item to the base class.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_NOTE))
			{
				inflater.Inflate(Resource.Menu.menu_assessment_note, menu);

				mMenuDone = menu.FindItem(Resource.Id.assessment_note_menu_save);
				mMenuDone.SetTitle(Strings.App_Save);

				UpdateUiMenuSave();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (mMenuDone != null && mMenuDone.ItemId == item.ItemId)
			{
				SaveAssessmentNote();
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		private void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
		{
			Position = e.Position;
		}

		/// <summary>
		/// Success closes the host activity, Error shows the message, and any other state is
		/// ignored.
		/// </summary>
		private void HandleSetBatchNote(MilezoEventArgs e)
		{
			switch (e.State)
			{
				case global::MOB.Common.Data.ResultState.Success:
					Activity?.Finish();
					break;
				case global::MOB.Common.Data.ResultState.Error:
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					break;
			}
		}

		private void Controller_NoteDataUpdated(MilezoEventArgs<AssessmentNoteData> e)
		{
			HandleOnData(e);
		}

		/// <summary>
		/// Only Success replaces Data and ends first-load mode; an error shows an alert and leaves
		/// the old data in place.
		/// </summary>
		private void HandleOnData(MilezoEventArgs<AssessmentNoteData> e)
		{
			RunOnUiThread(() =>
			{
				switch (e.State)
				{
					case global::MOB.Common.Data.ResultState.Success:
						Data = e.Data;
						mIsFirstLoad = false;
						break;
					case global::MOB.Common.Data.ResultState.Error:
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
						break;
				}
			});
		}

		/// <summary>
		/// The data is returned under AttachmentInputActivity's RESULT_DATA key, and the host
		/// activity is closed at once.
		/// </summary>
		private void SaveAssessmentNote()
		{
			IsLoading = true;

			var intent = new Intent();
			intent.PutExtra(AttachmentInputActivity.RESULT_DATA, Data.Serialize());

			Activity.SetResult(Result.Ok, intent);
			Activity.Finish();

			IsLoading = false;
		}

		/// <summary>
		/// Does nothing unless resumed. The pending flag and position are set before the request so
		/// that a pause during the permission flow leads OnResume to ask again.
		/// </summary>
		public void ShowAttachmentScreen(int position)
		{
			if (IsResumed)
			{
				var permissions = new[] { Android.Manifest.Permission.ReadExternalStorage };

				Action action = () =>
				{
					InternalShowAttachmentScreen(position);
					mOnResumedPermissionCheck = false;
					mOnResumeShowAttachmentPosition = -1;
				};

				Action actionCancel = () =>
				{
					mOnResumedPermissionCheck = false;
					mOnResumeShowAttachmentPosition = -1;
				};

				mOnResumedPermissionCheck = true;
				mOnResumeShowAttachmentPosition = position;
				// The cancel action above is passed, so a denied request clears the pending
				// flag and it is not asked again on the next resume.
				RequestPermissionAndExecute(permissions, Strings.Attachment_Permission_Storage_ContinueDescription,
					Strings.Attachment_Permission_Storage_SettingDescription, action, actionCancel);
			}
		}

		private void InternalShowAttachmentScreen(int position)
		{
			// The title is built from the note title format, the photo title and the answer index.
			var title = string.Format(AssessmentStrings.Question_Note_Title, AssessmentStrings.Question_NotePhoto_Title, mAnswerIndex);
			var intent = new Intent(Activity, typeof(AttachmentInputActivity));

			intent.PutExtra(AttachmentInputActivity.BUNDLE_TITLE, title);
			intent.PutStringArrayListExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_IDS, Data.UploadedFailedAttachmentIds);
			intent.PutExtra(AttachmentInputActivity.BUNDLE_UPLOAD_FAILED_MESSAGE, Data.UploadedFailedAttachmentMessage.Serialize());
			intent.PutExtra(AttachmentInputActivity.BUNDLE_ATTACHMENT, Data.AttachmentTracking.Serialize());
			intent.PutExtra(AttachmentInputActivity.BUNDLE_MAX, AppConstants.MAX_ATTACHMENT_PER_NOTE);
			intent.PutExtra(AttachmentInputActivity.BUNDLE_MODE, 2);

			StartActivityForResult(intent, REQUEST_CODE_ATTACHMENT_INPUT);
		}

		/// <summary>
		/// Only the notes are copied into the current Data, so the Data setter is not involved and
		/// the refresh methods are called directly.
		/// </summary>
		public void Update(int position, AssessmentNoteData data)
		{
			Data.Answer.Notes = data.Answer.Notes;

			UpdateUiData();
			UpdateUiPosition();
		}
	}
}
