/*
 * Hosts the note editor: reads the answer, its index, the question title and optional note data
 * from the launching Intent, and places a single AssessmentNoteFragment under the tag
 * "AssessmentNote". The same values, plus a pending-error flag, are written to the saved state and
 * read back on recreation. Callbacks from the note pages are looked up by that tag and forwarded
 * to the note fragment. An attachment failure that arrives while the activity is not resumed is
 * held back until its fragments resume.
 */
namespace MILEZO.MOB.Plugins.Assessments.UI.Questions.Notes
{
	using System;
	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.OS;
	using Android.Support.V4.View;
	using Android.Views;
	using Common;
	using Core.Questions.Notes;
	using MILEZO.MOB.Core.Resources;
	using Data.Assessments.Answers;
	using MILEZO.MOB.UI;
	using Resource = MILEZO.MOB.Plugins.Assessments.UI.Resource;

	[Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
	public class AssessmentNoteActivity : BaseFragmentActivity, AssessmentNotePageFragment.INoteListener
	{
		#region Constants

		/// <summary>
		/// Intent extra keys a caller uses to start this activity; the answer and note data are
		/// passed as serialized strings.
		/// </summary>
		public static readonly string BUNDLE_ASSESSMENT_ANSWER_INDEX = "assessmentanswerindex";

		public static readonly string BUNDLE_ASSESSMENT_ANSWER = "assessmentanswer";

		public static readonly string BUNDLE_ASSESSMENT_QUESTION_TITLE = "assessmentquestiontitle";

		public static readonly string BUNDLE_ASSESSMENT_NOTE_DATA = "assessmentnotedata";

		public static readonly string RESULT_DATA = "data";

		#endregion

		#region Members

		private AssessmentNoteData mAssessmentNoteData;

		private AssessmentAnswer mAssessmentAnswer;

		private int mAnswerIndex;

		private string mQuestionTitle;

		/// <summary>
		/// Set when an attachment failure arrives while not resumed, so the error alert is shown
		/// from OnResumeFragments instead; it is saved so a recreation in between keeps it.
		/// </summary>
		protected bool mDelayAttachmentDialog;

		#endregion

		protected ViewPager mViewPager;

		#region Overrides

		protected override int ContainerResourceId => Resource.Id.fragment_container;

		#endregion

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			// The field names serve as bundle keys, so OnCreate must read them back with the same
			// nameof expressions.
			outState.PutString(nameof(mAssessmentNoteData), mAssessmentNoteData.Serialize());
			outState.PutString(nameof(mAssessmentAnswer), mAssessmentAnswer.Serialize());
			outState.PutInt(nameof(mAnswerIndex), mAnswerIndex);
			outState.PutString(nameof(mQuestionTitle), mQuestionTitle);
			outState.PutBoolean(nameof(mDelayAttachmentDialog), mDelayAttachmentDialog);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_actionbar_view);

			// On recreation the fragment manager brings back the existing note fragment itself, so
			// only the fields are restored here; adding a fragment again would put a second one
			// under the same tag.
			if (savedInstanceState != null)
			{
				mAssessmentNoteData = savedInstanceState.GetString(nameof(mAssessmentNoteData))?.Deserialize<AssessmentNoteData>();
				mAssessmentAnswer = savedInstanceState.GetString(nameof(mAssessmentAnswer)).Deserialize<AssessmentAnswer>();
				mAnswerIndex = savedInstanceState.GetInt(nameof(mAnswerIndex), 0);
				mQuestionTitle = savedInstanceState.GetString(nameof(mQuestionTitle));
				mDelayAttachmentDialog = savedInstanceState.GetBoolean(nameof(mDelayAttachmentDialog), false);
			}
			else
			{
				mAssessmentNoteData = Intent.GetStringExtra(BUNDLE_ASSESSMENT_NOTE_DATA)?.Deserialize<AssessmentNoteData>();
				mAssessmentAnswer = Intent.GetStringExtra(BUNDLE_ASSESSMENT_ANSWER).Deserialize<AssessmentAnswer>();
				mAnswerIndex = Intent.GetIntExtra(BUNDLE_ASSESSMENT_ANSWER_INDEX, 0);
				mQuestionTitle = Intent.GetStringExtra(BUNDLE_ASSESSMENT_QUESTION_TITLE);

				// The tag given to InitializeFragment is the one ViewAddedPhotoClick and
				// OnUpdateNote use to find this fragment.
				var fragment = AssessmentNoteFragment.NewInstance(mAnswerIndex, mQuestionTitle, mAssessmentAnswer, mAssessmentNoteData);
				InitializeFragment(fragment, "AssessmentNote");
			}
		}

		protected override void OnResumeFragments()
		{
			base.OnResumeFragments();

			// The flag is cleared before the alert so that the alert is shown once for each
			// failure that was put off.
			if (mDelayAttachmentDialog)
			{
				mDelayAttachmentDialog = false;
				CreateAndShowAlert(Strings.App_Error_Title, Strings.AttachmentInput_FailedGetImage, Strings.App_OK);
			}
		}

		/// <summary>
		/// The sender is expected to be a page fragment; any other sender is ignored, and its
		/// Position picks which attachment screen the note fragment opens.
		/// </summary>
		public void ViewAddedPhotoClick(object sender, System.EventArgs e)
		{
			var fragment = sender as AssessmentNotePageFragment;

			if (fragment != null)
			{
				var noteFragment = SupportFragmentManager.FindFragmentByTag("AssessmentNote") as AssessmentNoteFragment;

				noteFragment?.ShowAttachmentScreen(fragment.Position);
			}
		}

		public void OnNoteAttachmentFailed(object sender, System.EventArgs e)
		{
			// Showing a dialog while not resumed is put off by setting the flag, which
			// OnResumeFragments checks.
			if (!IsResumed)
			{
				mDelayAttachmentDialog = true;
			}
			else
			{
				CreateAndShowAlert(Strings.App_Error_Title, Strings.AttachmentInput_FailedGetImage, Strings.App_OK);
			}
		}

		/// <summary>
		/// Hands the page's position and data to the note fragment, which copies only the notes
		/// across.
		/// </summary>
		public void OnUpdateNote(object sender, System.EventArgs e)
		{
			var fragment = sender as AssessmentNotePageFragment;

			if (fragment != null)
			{
				var noteFragment = SupportFragmentManager.FindFragmentByTag("AssessmentNote") as AssessmentNoteFragment;

				noteFragment?.Update(fragment.Position, fragment.Data);
			}
		}
	}
}
