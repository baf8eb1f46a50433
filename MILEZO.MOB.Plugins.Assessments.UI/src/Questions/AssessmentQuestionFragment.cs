/*
 * Runs one assessment as a paged questionnaire: each page shows one question's selections, and
 * each pass through all pages fills in one answer group (one sample). OnCreate restores ids and
 * data from saved state or from the arguments set by NewInstance. On the first resume, GetData
 * asks the controller for an answer group and its question data. Tapping a row stores the
 * selection, which enables Next. Next saves through SetData and then moves to the next page,
 * starts the next sample, or finishes the activity. The IsLoading flag blocks repeated Next taps
 * and disables the adapter while async work runs, and note and animal-weight edits come back
 * through OnActivityResult.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Common;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Assessments.QuestionSelections;
using MILEZO.MOB.Plugins.Assessments.Core.Questions;
using MILEZO.MOB.Plugins.Assessments.Core.Questions.Notes;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.Plugins.Assessments.UI.AnimalDetail;
using MILEZO.MOB.Plugins.Assessments.UI.Questions.Notes;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;

using SimpleInjector;

using MOB.Common;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Assessments.UI.Questions
{
	public class AssessmentQuestionFragment : ActionBarFragment, ISlidableFragment, IActionBarFragment,
		AssessmentQuestionsRightMenu.IAssessmentQuestionsRightMenuListener
	{
		/// <summary>
		/// Request codes tell OnActivityResult whether a result came from the note editor or from
		/// the animal weight screen.
		/// </summary>
		static readonly int REQUEST_CODE_NOTE_INPUT = 101;
		static readonly int REQUEST_CODE_ANIMAL_WEIGHT = 102;

		AssessmentQuestionsRightMenu mRightMenuView;

		AssessmentQuestionData mDatas;

		MILEZO.MOB.UI.Widget.TextView mTxtTitle;
		ImageView mImgInfo;
		ImageView mImgNote;

		MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar;
		RecyclerView mRecyclerView;

		MilezoButton mBtnPrevious;
		MILEZO.MOB.UI.Widget.TextView mTxtPage;
		MilezoButton mBtnNext;

		AssessmentQuestionController mController;
		AssessmentQuestionAdapter mAdapter;

		/// <summary>
		/// Set true by NewInstance and false once the first GetData completes; it is saved with the
		/// instance state so a recreated fragment reuses the serialized mDatas instead of fetching
		/// again.
		/// </summary>
		bool mIsFirstLoad;
		bool mIsLoading;

		string mAssessmentId;
		string mAnswerGroupId;
		/// <summary>
		/// Zero-based sample index; wherever it is shown or passed to another screen it becomes
		/// mAnswerIndex + 1.
		/// </summary>
		int mAnswerIndex;
		/// <summary>
		/// Zero-based index into mDatas.QuestionInfos for the page on screen.
		/// </summary>
		int mCurrentPage;
		bool mIsOnlyOneSample;
		/// <summary>
		/// Passed to the controller's SetData and to the animal weight screen. GetData sets it
		/// false when it had to fetch a new answer group id, and true when an id already existed; a
		/// successful save also sets it true.
		/// </summary>
		bool mSaveWeight;

		/// <summary>
		/// Display size measured in OnCreate and handed to the adapter in OnCreateView.
		/// </summary>
		global::Android.Graphics.Point size;

		AssessmentNoteData mAssessmentNoteData;

		AnswerGroup mAnswerGroup;

		/// <summary>
		/// The setter refreshes the UI only when the value actually changes.
		/// </summary>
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

		/// <summary>
		/// Runs on the UI thread and does nothing unless the fragment is resumed; OnResume calls it
		/// again so that a change made while paused is still applied.
		/// </summary>
		void UpdateUiLoading()
		{
			RunOnUiThread(
				() =>
				{
					if (IsResumed)
					{
						mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
						if (mAdapter != null)
						{
							mAdapter.IsEnabled = !IsLoading;
						}
					}
				});
		}

		/// <summary>
		/// Hands the current page's question info to the adapter; if mDatas is not loaded yet, the
		/// adapter receives null.
		/// </summary>
		void UpdateUiDatas()
		{
			RunOnUiThread(() =>
			{
				if (IsResumed)
				{
					UpdateUiPage();
					mAdapter.Datas = mDatas?.QuestionInfos?.ElementAt(mCurrentPage);
				}
			});
		}

		/// <summary>
		/// Next is enabled only when the current question has a selection index. For example, on
		/// page 2 of 5 with nothing chosen, Previous is enabled and Next is not.
		/// </summary>
		void UpdateUiPage()
		{
			AssessmentQuestionInfo questionInfo = mDatas?.QuestionInfos?.ElementAt(mCurrentPage);
			mBtnPrevious.Enabled = mCurrentPage > 0 && (mDatas?.QuestionInfos?.Count ?? 0) > 0;
			mBtnNext.Enabled = mCurrentPage >= 0 && mCurrentPage < (mDatas?.QuestionInfos?.Count ?? 0) && (questionInfo?.Answer?.QuestionSelectionIndex != null);
			// Until question data exists, the list, page label and both navigation buttons stay
			// hidden.
			if (mDatas?.QuestionInfos == null)
			{
				mRecyclerView.Visibility = ViewStates.Invisible;
				mTxtPage.Visibility = ViewStates.Invisible;
				mBtnNext.Visibility = ViewStates.Invisible;
				mBtnPrevious.Visibility = ViewStates.Invisible;
				return;
			}
			else
			{
				mRecyclerView.Visibility = ViewStates.Visible;
				mTxtPage.Visibility = ViewStates.Visible;
				mBtnNext.Visibility = ViewStates.Visible;
				mBtnPrevious.Visibility = ViewStates.Visible;
			}

			// On the last page Next shows text instead of an icon. It reads Done when this is the
			// last sample (mAnswerIndex 2 with SampleCount 3) or when the number of answer groups
			// already equals SampleCount. In any other case it reads Done only in single-sample
			// mode and otherwise shows the next-bird label.
			if (mCurrentPage + 1 == mDatas.QuestionInfos.Count)
			{
				mBtnNext.SetImageSrc(0);
				if (mAnswerIndex + 1 == mDatas.Assessment.SampleCount ||
					mDatas.Assessment.SampleCount == mController.GetAllAnswerGroupByAssessmentId(mAssessmentId))
				{
					mBtnNext.Text = AssessmentStrings.Question_DoneButton;
				}
				else
				{
					mBtnNext.Text = mIsOnlyOneSample ? AssessmentStrings.Question_DoneButton : AssessmentStrings.Question_NextBirdButton;
				}
			}
			else
			{
				mBtnNext.SetImageSrc(Resource.Drawable.ico_button_next);
				mBtnNext.Text = string.Empty;
			}

			if (mDatas.QuestionInfos.Count > mCurrentPage)
			{
				AssessmentQuestion question = questionInfo?.Question;
				// Title combines the one-based sample number with the question's category.
				ActionBarTitle = string.Format(AssessmentStrings.Question_Title, mAnswerIndex + 1, question?.Category);
				mTxtTitle.Text = question?.Title;

				mImgInfo.Visibility = string.IsNullOrEmpty(question?.Description) ? ViewStates.Gone : ViewStates.Visible;

				mImgNote.SetImageResource(questionInfo.HasAttachment ? Resource.Drawable.ico_note_notification : Resource.Drawable.ico_note);
				// Page label in "current/total" form, e.g. "3/7" on the third of seven pages.
				mTxtPage.Text = (mCurrentPage + 1).ToString() + "/" + mDatas?.QuestionInfos?.Count();
			}
		}

		/// <summary>
		/// The argument keys match those read in OnCreate; mIsFirstLoad starts as true so the first
		/// OnResume loads data.
		/// </summary>
		public static AssessmentQuestionFragment NewInstance(string assessmentId, string answerGroupId, int answerIndex, int currentPage, bool isOnlyOneSample)
		{
			AssessmentQuestionFragment f = new AssessmentQuestionFragment();

			Bundle arguments = new Bundle();
			arguments.PutString("assessment_id", assessmentId);
			arguments.PutString("answer_group_id", answerGroupId);
			arguments.PutInt("answer_index", answerIndex);
			arguments.PutInt("current_page", currentPage);
			arguments.PutBoolean("is_only_one_sample", isOnlyOneSample);
			arguments.PutBoolean("mIsFirstLoad", true);

			f.Arguments = arguments;
			return f;
		}

		/// <summary>
		/// mDatas and the note data are stored as serialized strings so that OnCreate can rebuild
		/// them without calling the controller.
		/// </summary>
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutString("assessment_id", mAssessmentId);
			outState.PutString("answer_group_id", mAnswerGroupId);
			outState.PutInt("answer_index", mAnswerIndex);
			outState.PutInt("current_page", mCurrentPage);
			outState.PutBoolean("is_only_one_sample", mIsOnlyOneSample);
			outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
			outState.PutBoolean("mSaveWeight", mSaveWeight);
			outState.PutString("mAnswerGroup", mAnswerGroup?.Serialize());

			outState.PutString("mDatas", mDatas.Serialize());
			outState.PutString("mAssessmentNoteData", mAssessmentNoteData.Serialize());
		}

		/// <summary>
		/// Saved state takes priority over the fragment arguments; only the saved-state path
		/// restores the loaded data, the answer group and mSaveWeight.
		/// </summary>
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			mController = AppState.Instance.Container.GetInstance<AssessmentQuestionController>();

			if (savedInstanceState != null)
			{
				mAssessmentId = savedInstanceState.GetString("assessment_id");
				mAnswerGroupId = savedInstanceState.GetString("answer_group_id");
				mAnswerIndex = savedInstanceState.GetInt("answer_index");
				mCurrentPage = savedInstanceState.GetInt("current_page");
				mIsOnlyOneSample = savedInstanceState.GetBoolean("is_only_one_sample", false);

				mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
				mSaveWeight = savedInstanceState.GetBoolean("mSaveWeight", false);
				mAnswerGroup = savedInstanceState.GetString("mAnswerGroup")?.Deserialize<AnswerGroup>();

				mDatas = savedInstanceState.GetString("mDatas").Deserialize<AssessmentQuestionData>();
				mAssessmentNoteData = savedInstanceState.GetString("mAssessmentNoteData").Deserialize<AssessmentNoteData>();
			}
			else
			{
				mAssessmentId = Arguments.GetString("assessment_id");
				mAnswerGroupId = Arguments.GetString("answer_group_id");
				mAnswerIndex = Arguments.GetInt("answer_index");
				mCurrentPage = Arguments.GetInt("current_page");
				mIsOnlyOneSample = Arguments.GetBoolean("is_only_one_sample", false);

				mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
			}

			global::Android.Views.Display display = Activity.WindowManager.DefaultDisplay;
			size = new global::Android.Graphics.Point();
			display.GetSize(size);
		}

		/// <summary>
		/// The adapter is created here, and the UI update methods and OnResume use it, so they
		/// depend on this having run.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_assessment_question, container, false);

			mTxtTitle = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.assessmentquestion_lbl_title);
			mImgInfo = view.FindViewById<ImageView>(Resource.Id.assessmentquestion_img_info);
			mImgNote = view.FindViewById<ImageView>(Resource.Id.assessmentquestion_img_note);
			mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.assessmentquestion_recyclerview);
			mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.assessmentquestion_progressbar);
			mBtnPrevious = view.FindViewById<MilezoButton>(Resource.Id.assessmentquestion_btn_previous);
			mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.assessmentquestion_btn_next);
			mTxtPage = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.assessmentquestion_lbl_page);

			mAdapter = new AssessmentQuestionAdapter(AppState.Instance.Container.GetInstance<IInputOutputHelper>());
			mAdapter.ScreenSize = size;

			mRecyclerView.SetAdapter(mAdapter);
			mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
			mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			return view;
		}

		/// <summary>
		/// Handlers are attached here and removed in OnPause, so clicks are handled only while the
		/// fragment is resumed. Only the first resume runs GetData, with IsLoading set around it.
		/// </summary>
		public override async void OnResume()
		{
			base.OnResume();

			mBtnPrevious.Click += BtnPrevious_Click;
			mBtnNext.Click += BtnNext_Click;
			mImgInfo.Click += ImgInfo_Click;
			mImgNote.Click += mImgNote_Click;

			mAdapter.ItemRowClicked += Adapter_ItemRowClicked;
			mAdapter.DescriptionInfoClicked += Adapter_DescriptionInfoClicked;

			UpdateUiLoading();
			UpdateUiDatas();

			if (mIsFirstLoad)
			{
				IsLoading = true;

				await GetData();

				mIsFirstLoad = false;
				IsLoading = false;
			}
		}
		public override void OnPause()
		{
			base.OnPause();

			mBtnPrevious.Click -= BtnPrevious_Click;
			mBtnNext.Click -= BtnNext_Click;
			mImgInfo.Click -= ImgInfo_Click;
			mImgNote.Click -= mImgNote_Click;

			mAdapter.ItemRowClicked -= Adapter_ItemRowClicked;
			mAdapter.DescriptionInfoClicked -= Adapter_DescriptionInfoClicked;
		}

		/// <summary>
		/// Only results that return Ok are acted on.
		/// </summary>
		public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			if (resultCode == (int)global::Android.App.Result.Ok)
			{
				if (requestCode == REQUEST_CODE_NOTE_INPUT)
				{
					// The page shows the attachment icon when the returned note has text or at
					// least one attachment, and the page's answer is replaced by the one the
					// editor returned.
					mAssessmentNoteData = data.GetStringExtra(AssessmentNoteActivity.RESULT_DATA).Deserialize<AssessmentNoteData>();
					mDatas.QuestionInfos[mCurrentPage].HasAttachment = mAssessmentNoteData.Answer.Notes != null || mAssessmentNoteData.Attachments.Count > 0;
					mDatas.QuestionInfos[mCurrentPage].Answer = mAssessmentNoteData.Answer;
					UpdateUiPage();
				}
				else if (requestCode == REQUEST_CODE_ANIMAL_WEIGHT)
				{
					// Replaces the answer group, its id and the weight flag with the values from
					// the weight screen. If this is the last page and the group now has a weight,
					// the save that BtnNext_Click put off runs now.
					mAnswerGroup = data.GetStringExtra(AnimalDetailActivity.BUNDLE_ANSWER_GROUP).Deserialize<AnswerGroup>();
					mAnswerGroupId = data.GetStringExtra(AnimalDetailActivity.BUNDLE_ANSWER_GROUP_ID);
					mSaveWeight = data.GetBooleanExtra(AnimalDetailActivity.BUNDLE_SAVE_WEIGHT, false);

					if (mCurrentPage + 1 == mDatas.QuestionInfos.Count && mController.HasAnimalWeight(mAnswerGroup))
					{
						IsLoading = true;
						await SaveData();
					}
				}
			}
		}

		#region IAssessmentQuestionsRightMenuListener implement

		/// <summary>
		/// The fragment supplies no left menu.
		/// </summary>
		public View OnLeftMenuCreateView(LayoutInflater inflater) => null;

		public void OnLeftMenuDestroyView() { }

		/// <summary>
		/// A new right menu is built on each call; OnRightMenuDestroyView uninitializes it and
		/// drops the reference.
		/// </summary>
		public View OnRightMenuCreateView(LayoutInflater inflater)
		{
			mRightMenuView = new AssessmentQuestionsRightMenu(Context, inflater, this);
			mRightMenuView.Initialize();

			return mRightMenuView.GetRightMenuView();
		}

		public void OnRightMenuDestroyView()
		{
			if (mRightMenuView != null)
			{
				mRightMenuView.Uninitialize();
				mRightMenuView = null;
			}
		}

		#endregion IAssessmentQuestionsRightMenuListener implement

		/// <summary>
		/// If there is no answer group id, it first asks the controller for the next one, which
		/// HandleOnAnswerData stores, and marks the weight as not saved. It then loads the question
		/// data for that group and scrolls the list back to the top.
		/// </summary>
		async Task GetData()
		{
			if (string.IsNullOrEmpty(mAnswerGroupId))
			{
				var answer = await mController.GetNextAnswerGroupId(mAssessmentId, mAnswerGroupId);
				HandleOnAnswerData(answer);
				mSaveWeight = false;
			}
			else
			{
				mSaveWeight = true;
			}

			var result = await mController.GetData(mAssessmentId, mAnswerGroupId);
			HandleOnGetData(result);
			var manager = (LinearLayoutManager)mRecyclerView.GetLayoutManager();
			manager.ScrollToPositionWithOffset(0, 0);
		}

		/// <summary>
		/// Saves the current page's answer. The second argument is true when the answer is not new,
		/// and the note data, weight flag and answer group go along with it. Errors are shown in an
		/// alert, and the caller gets only the success flag.
		/// </summary>
		async Task<bool> SetData()
		{
			var result = await mController.SetData(mDatas.QuestionInfos[mCurrentPage].Answer, !mDatas.QuestionInfos[mCurrentPage].IsNewAnswer, mAssessmentNoteData, mSaveWeight, mAnswerGroup);

			switch (result.State)
			{
				case ResultState.Success:
					mSaveWeight = true;
					break;
				case ResultState.Error:
					RunOnUiThread(() =>
					{
						CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK);
					});
					break;
			}

			return result.IsSuccess;
		}

		/// <summary>
		/// There is no lower bound check here; UpdateUiPage disables this button on page 0.
		/// </summary>
		private void BtnPrevious_Click(object sender, EventArgs e)
		{
			HideSoftKeyboard(this.View);
			mCurrentPage--;
			UpdateUiDatas();
		}

		/// <summary>
		/// Taps are ignored while loading. On the last page, if the answer group has no animal
		/// weight, it opens the weight screen instead of saving, and OnActivityResult continues
		/// from there.
		/// </summary>
		private async void BtnNext_Click(object sender, EventArgs e)
		{
			if (IsLoading)
				return;

			IsLoading = true;
			HideSoftKeyboard(this.View);

			if (mCurrentPage + 1 == mDatas.QuestionInfos.Count && !mController.HasAnimalWeight(mAnswerGroup))
			{
				OpenAnimalWeight();
				IsLoading = false;
				return;
			}

			await SaveData();
		}

		/// <summary>
		/// After a successful save, a page that is not the last moves to the next page. The last
		/// page finishes the activity when all samples are done or in single-sample mode. Otherwise
		/// it resets the per-sample state and loads the next sample from page 0: for example, with
		/// SampleCount 3 and mAnswerIndex 0, the index becomes 1 and the null group id makes
		/// GetData fetch a new one. IsLoading is cleared whether or not the save succeeded.
		/// </summary>
		private async Task SaveData()
		{
			bool result = await SetData();
			if (result)
			{
				if (mCurrentPage + 1 == mDatas.QuestionInfos.Count)
				{
					if (mAnswerIndex + 1 == mDatas.Assessment.SampleCount ||
						mDatas.Assessment.SampleCount == mController.GetAllAnswerGroupByAssessmentId(mAssessmentId))
					{
						Activity?.Finish();
					}
					else
					{
						if (mIsOnlyOneSample)
						{
							Activity?.Finish();
						}
						else
						{
							mAnswerIndex++;
							mAnswerGroup = null;
							mAnswerGroupId = null;
							mCurrentPage = 0;
							mSaveWeight = false;
							await GetData();
						}
					}
				}
				else
				{
					mCurrentPage++;
					UpdateUiDatas();
				}

				var manager = (LinearLayoutManager)mRecyclerView.GetLayoutManager();
				manager.ScrollToPositionWithOffset(0, 0);
			}

			IsLoading = false;
		}

		/// <summary>
		/// Shows the current question's description; UpdateUiPage hides this icon when the
		/// description is empty.
		/// </summary>
		private void ImgInfo_Click(object sender, EventArgs e)
		{
			CreateAndShowAlert(Strings.App_Info,
				mDatas.QuestionInfos[mCurrentPage].Question.Description,
				Strings.App_OK);
		}

		/// <summary>
		/// Opens the note editor with the note data, the current answer, the one-based sample
		/// number and the question title; the edited result comes back under
		/// REQUEST_CODE_NOTE_INPUT.
		/// </summary>
		private void mImgNote_Click(object sender, EventArgs e)
		{
			var deliver = new Intent(Context, typeof(AssessmentNoteActivity));
			var dataInfo = mDatas?.QuestionInfos?.ElementAt(mCurrentPage);

			deliver.PutExtra(AssessmentNoteActivity.BUNDLE_ASSESSMENT_NOTE_DATA, mAssessmentNoteData.Serialize());
			deliver.PutExtra(AssessmentNoteActivity.BUNDLE_ASSESSMENT_ANSWER, dataInfo?.Answer?.Serialize());
			deliver.PutExtra(AssessmentNoteActivity.BUNDLE_ASSESSMENT_ANSWER_INDEX, mAnswerIndex + 1);
			deliver.PutExtra(AssessmentNoteActivity.BUNDLE_ASSESSMENT_QUESTION_TITLE, dataInfo?.Question?.Title);

			StartActivityForResult(deliver, REQUEST_CODE_NOTE_INPUT);
		}

		/// <summary>
		/// Looks up the question info by question id across all pages. It then redraws the
		/// previously selected row, using the stored selection index as its adapter position,
		/// before it stores the new value and redraws the tapped row.
		/// </summary>
		void Adapter_ItemRowClicked(int position, AssessmentQuestionSelection questionSelection)
		{
			var data = mDatas.QuestionInfos.FirstOrDefault(x => x.Question.Id == questionSelection.QuestionId);

			if (data != null)
			{
				if (data.Answer.QuestionSelectionIndex.HasValue)
				{
					mAdapter.NotifyItemChanged(data.Answer.QuestionSelectionIndex.Value);
				}
				data.Answer.QuestionSelectionIndex = questionSelection.Value;
				UpdateUiPage();
				mAdapter.NotifyItemChanged(position);
			}
		}

		void Adapter_DescriptionInfoClicked(int position, AssessmentQuestionSelection questionSelection)
		{
			CreateAndShowAlert(Strings.App_Info, questionSelection.LongDescription, Strings.App_OK);
		}

		/// <summary>
		/// Runs on the UI thread; on success it stores the answer group id returned by the
		/// controller.
		/// </summary>
		void HandleOnAnswerData(MilezoEventArgs<string> e)
		{
			RunOnUiThread(() =>
			{
				switch (e.State)
				{
					case ResultState.Success:
						mAnswerGroupId = e.Data;
						break;

					case ResultState.Error:
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
						break;
				}
			});
		}

		/// <summary>
		/// On success it replaces mDatas and takes the answer group id from the current page's
		/// answer before it refreshes the page.
		/// </summary>
		void HandleOnGetData(MilezoEventArgs<AssessmentQuestionData> e)
		{
			RunOnUiThread(() =>
			{
				switch (e.State)
				{
					case ResultState.Success:
						mDatas = e.Data;
						mAnswerGroupId = mDatas.QuestionInfos[mCurrentPage].Answer.GroupId;
						UpdateUiDatas();
						break;

					case ResultState.Error:
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
						break;
				}
			});
		}

		void HandleOnSetData(MilezoEventArgs<AssessmentQuestionData> e)
		{
			switch (e.State)
			{
				case ResultState.Success:
				case ResultState.Processing:
					break;
				case ResultState.Error:
					RunOnUiThread(() =>
					{
						CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
					});
					break;
			}
		}

		/// <summary>
		/// Right menu callback that opens the same weight screen the last-page Next uses.
		/// </summary>
		public void OnAnimalWeightClicked()
		{
			OpenAnimalWeight();
		}

		/// <summary>
		/// Passes the group id, assessment id, one-based sample number, weight flag and serialized
		/// answer group; the result returns under REQUEST_CODE_ANIMAL_WEIGHT.
		/// </summary>
		void OpenAnimalWeight()
		{
			var deliver = new Intent(Context, typeof(AnimalDetailActivity));
			deliver.PutExtra(AnimalDetailActivity.BUNDLE_ANSWER_GROUP_ID, mAnswerGroupId);
			deliver.PutExtra(AnimalDetailActivity.BUNDLE_ASSESSMENT_ID, mAssessmentId);
			deliver.PutExtra(AnimalDetailActivity.BUNDLE_ANIMAL_INDEX, mAnswerIndex + 1);
			deliver.PutExtra(AnimalDetailActivity.BUNDLE_SAVE_WEIGHT, mSaveWeight);
			deliver.PutExtra(AnimalDetailActivity.BUNDLE_ANSWER_GROUP, mAnswerGroup.Serialize());
			StartActivityForResult(deliver, REQUEST_CODE_ANIMAL_WEIGHT);
		}

		/// <summary>
		/// Shows the credit dialog from the right menu.
		/// </summary>
		public void OnCreditClicked()
		{
			ShowDialog(AssessmentCreditDialog.NewInstance(), string.Empty);
		}
	}
}
