/*
 * Builds the list of assessment cards for the selected farm and deletes assessments from it.
 * GetData first prepares demo content by packaging files on Android and generating mock data. It
 * then reads the farm's locations and assessments in one readable unit of work, and for each
 * assessment it loads the question group, questions and answers. UpdateAnswerInfo turns those
 * answers into the card's progress: the completed sample count and where to resume. The cards go
 * to AssessmentCardData, which sorts them into sections, and PostDelete removes one assessment in
 * a writable unit of work.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Assessments.Properties;
using MILEZO.MOB.Data.Assessments.QuestionGroups;
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Assessments.Core.Helper;
using MILEZO.MOB.Plugins.Assessments.Core.Mock;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Assessments.Core.Cards
{
    public class AssessmentCardController : CoreController
    {
        #region Fields

        private readonly IDatabaseService mDbService;

        private readonly IInputOutputHelper mInputOutputHelper;
        private readonly IAssessmentFilesHelper mFileHelper;
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mTimezoneHelper;

        private readonly Data.Assessments.AssessmentManager mManager;
        private readonly AssessmentQuestionGroupManager mQuestionGroupManager;
        private readonly AssessmentQuestionManager mQuestionManager;
        private readonly AssessmentAnswerManager mAnswerManager;
        private readonly MILEZO.MOB.Data.Locations.LocationManager mLocationManager;

        private readonly MockAssessmentManager mMockManager;

        #endregion Fields

        #region Constructors

        public AssessmentCardController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            IInputOutputHelper inputOutputHelper,
            IAssessmentFilesHelper fileHelper,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper timeZoneHelper,

            MockAssessmentManager mockManager,

            Data.Assessments.AssessmentManager manager,
            AssessmentQuestionGroupManager questionGroupManager,
            AssessmentQuestionManager questionManager,
            AssessmentAnswerManager answerManager,
            MILEZO.MOB.Data.Locations.LocationManager locationManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mInputOutputHelper = inputOutputHelper;
            mFileHelper = fileHelper;
            mTimezoneHelper = timeZoneHelper;

            mManager = manager;
            mQuestionGroupManager = questionGroupManager;
            mQuestionManager = questionManager;
            mAnswerManager = answerManager;
            mLocationManager = locationManager;

            mMockManager = mockManager;
        }

        #endregion Constructors

        #region Public Methods

        public Task<MilezoEventArgs<AssessmentCardData>> GetData()
        {
            return PerformTask("AssessmentCardController.GetData", (ct) =>
            {
                // Demo files are packaged into the demo parent folder only on Android, and this
                // happens before mock data is generated.
                if (MILEZO.MOB.Common.ApplicationInfo.Platform == MOB.Common.Platform.Android)
                {
                    mFileHelper.PackageFiles(mInputOutputHelper.DemoParentFolder);
                }

                mMockManager.GenerateMockData();

                using (var unitOfWork = mDbService.CreateReadable())
                {
                    AssessmentCardData data = new AssessmentCardData();
                    List<AssessmentCard> cards = new List<AssessmentCard>();

                    // Locations are loaded once and matched to each assessment in memory; an
                    // assessment with no matching location keeps an unset LocationName.
                    List<Location> locations = mLocationManager.GetDataQueryBySelectedFarm(unitOfWork).ToList();

                    // One property instance is reused for every card: its Obj is swapped and
                    // Initialize is called again before GetDisplay formats the assessment's
                    // created time using the farm time zone helper.
                    ActivityTickProperty prop = new ActivityTickProperty(mTimezoneHelper);
                    foreach (Data.Assessments.Assessment assessment in mManager.GetDataQueryBySelectedFarm(unitOfWork).ToList())
                    {
                        prop.Obj = assessment;
                        prop.Initialize();
                        AssessmentCard card = new AssessmentCard()
                        {
                            Id = assessment.Id,
                            Name = assessment.Name,
                            StrCreatedTime = prop.GetDisplay(),
                            SampleCount = assessment.SampleCount.Value
                        };
                        Location location = locations.FirstOrDefault(i => i.Id == assessment.LocationId);
                        if (location != null)
                        {
                            card.LocationName = location.Name;
                        }

                        var group = mQuestionGroupManager.GetData(unitOfWork, assessment?.QuestionGroupId);
                        // With no question group the question list is empty, so in
                        // UpdateAnswerInfo a set of answers then counts as incomplete only if some
                        // answer has no selection index.
                        var questions = group != null ? mQuestionManager.GetDataByGroup(unitOfWork, group.Id, assessment.Option) : new List<AssessmentQuestion>();

                        // Every answer of this assessment across all its answer groups, oldest
                        // first.
                        var answers = mAnswerManager.GetAllQuery(unitOfWork).Where(x => x.AssessmentId == assessment.Id)
                            .OrderBy(x => x.CreatedTime).ToList();

                        UpdateAnswerInfo(card, assessment, questions, answers);

                        cards.Add(card);
                    }

                    data.SetData(cards.ToImmutableList());

                    return PackageTaskResult(data);
                }
            });
        }

        /// <summary>
        /// Groups the answers by GroupId and walks the groups in order of their earliest answer. A
        /// group is complete when it has at least as many answers as there are questions and every
        /// answer has a QuestionSelectionIndex; otherwise it is incomplete. All complete groups
        /// count toward CompletedSampleCount, but lastCompAns counts only those before the first
        /// incomplete group. For the first incomplete group the id is kept, and firstNonIncAns
        /// counts the questions that group has a selected answer for; that count becomes the resume
        /// page.
        /// </summary>
        private static void UpdateAnswerInfo(AssessmentCard result, Data.Assessments.Assessment assessment, List<AssessmentQuestion> questions, List<AssessmentAnswer> answers)
        {
            string firstIncGroupId = null;
            int lastCompAns = 0;
            int firstNonIncAns = 0;

            bool isReadyFirstInc = true;
            int completedCount = 0;

            foreach (var answerGroup in answers.GroupBy(answer => answer.GroupId).Select(group =>
            {
                return new { GroupId = group.FirstOrDefault().GroupId, Answers = group.OrderBy(x => x.CreatedTime) };
            }).OrderBy(group => group.Answers.FirstOrDefault().CreatedTime).ToList())
            {
                if (answers.Where(x => x.GroupId == answerGroup.GroupId).Count() < questions.Count ||
                    answers.Where(x => x.GroupId == answerGroup.GroupId).Any(ag => !ag.QuestionSelectionIndex.HasValue))
                {
                    // Only the earliest incomplete group is recorded; later incomplete groups are
                    // skipped here.
                    if (isReadyFirstInc)
                    {
                        firstIncGroupId = answerGroup.GroupId;
                        firstNonIncAns = 0;
                        foreach (var question in questions)
                        {
                            if (answers.Where(x => x.GroupId == answerGroup.GroupId).Any(x => x.QuestionId == question.Id &&
                                  x.QuestionSelectionIndex.HasValue))
                            {
                                firstNonIncAns++;
                            }
                        }
                        isReadyFirstInc = false;
                    }
                }
                else
                {
                    completedCount++;
                    if (isReadyFirstInc)
                    {
                        lastCompAns++;
                    }
                }
            }

            // Example: 3 questions, SampleCount 4, and groups A (3 answered), B (2 answered), C (3
            // answered) in that order. A sets completedCount and lastCompAns to 1. B becomes the
            // first incomplete group with firstNonIncAns 2. C raises only completedCount, to 2.
            // The card gets CompletedSampleCount 2, AnswerGroupId B, AnswerGroupIndex 1 and
            // CurrentPage 2.
            result.CompletedSampleCount = completedCount;

            // With no incomplete group, a complete-group count that differs from SampleCount
            // points the card to a new group (null id) at index lastCompAns on page 0. If the
            // counts match, the resume fields are left as they were.
            if (isReadyFirstInc)
            {
                if (lastCompAns != assessment.SampleCount)
                {
                    result.AnswerGroupId = null;
                    result.AnswerGroupIndex = lastCompAns;
                    result.CurrentPage = 0;
                }
            }
            else
            {
                result.AnswerGroupId = firstIncGroupId;
                result.AnswerGroupIndex = lastCompAns;
                result.CurrentPage = firstNonIncAns;
            }
        }

        /// <summary>
        /// Deletes the assessment within the selected farm and commits. Any exception is turned
        /// into an Error result rather than rethrown.
        /// </summary>
        public Task<MilezoEventArgs> PostDelete(AssessmentCard data)
        {
            return PerformTask("AssessmentCardController.Delete", (ct) =>
            {
                try
                {
                    using (var unitOfWork = mDbService.CreateWritable(true))
                    {
                        mManager.DeleteBySelectedFarm(unitOfWork, data.Id);
                        unitOfWork.Commit();
                    }
                    return Task.FromResult(new MilezoEventArgs(ResultState.Ok));
                }
                catch
                {
                    return Task.FromResult(new MilezoEventArgs(ResultState.Error));
                }
            });
        }

        #endregion Public Methods
    }
}
