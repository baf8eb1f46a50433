/*
 * Builds grade results for one assessment from the readable database, and fetches its PDF report
 * through two API calls. GetData reads the assessment, its question group, questions, selections
 * and answer counts. It grades each selection with the layer commercial grader and rolls the item
 * states up into one state per question, grouped by category. GetReportPdf first obtains a report
 * token and then requests the report with it; an empty token or an empty report string becomes an
 * export error. The view type is stored in application settings as the assessment enum and exposed
 * as the grade enum, and a change to that setting raises ViewTypeChanged with the converted value.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Assessments.QuestionGroups;
using MILEZO.MOB.Data.Assessments.QuestionSelections;
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Reports;
using MILEZO.MOB.Data.Reports.ReportTokens;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.Shared.Plugins.Assessment.Grader;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.DB.Tables;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace MILEZO.MOB.Plugins.Assessments.Core.Grades
{
    public class GradeOverviewController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private AssessmentManager mAssessmentManager;
        private AssessmentQuestionGroupManager mQuestionGroupManager;
        private AssessmentQuestionManager mQuestionManager;
        private AssessmentQuestionSelectionManager mQuestionSelectionManager;
        private AssessmentAnswerManager mAnswerManager;
        private ReportApiManager mReportManager;
        private ReportTokenApiManager mReportTokenManager;
        public event Action<GradeResultViewType> ViewTypeChanged;
        /// <summary>
        /// Has no backing field: each get and set converts to or from the stored integer. For
        /// example, Table is stored as Table, and Chart is stored as Graph.
        /// </summary>
        public GradeResultViewType ViewType
        {
            get => GetGradeViewType((AssessmentResultViewType)mAppSettings.AssessmentResultViewType);
            set => mAppSettings.AssessmentResultViewType = (int)GetAssessmentViewType(value);
        }

        public GradeOverviewController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            AssessmentManager assessmentManager,
            AssessmentQuestionGroupManager questionGroupManager,
            AssessmentQuestionManager questionManager,
            AssessmentQuestionSelectionManager questionSelectionManager,
            AssessmentAnswerManager answerManager,
            ReportApiManager reportApiManager,
            ReportTokenApiManager reportTokenApiManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mAssessmentManager = assessmentManager;
            mQuestionGroupManager = questionGroupManager;
            mQuestionManager = questionManager;
            mQuestionSelectionManager = questionSelectionManager;
            mAnswerManager = answerManager;
            mReportManager = reportApiManager;
            mReportTokenManager = reportTokenApiManager;
            // Routes every change of the stored view type to ViewTypeChanged, whatever code made
            // the change.
            mAppSettings.SettingChanged += AppSettings_SettingChanged;
        }

        /// <summary>
        /// Reacts only when the changed setting's name equals the AssessmentResultViewType member
        /// name. Subscribers receive the grade view type, not the stored one.
        /// </summary>
        private void AppSettings_SettingChanged(object sender, SettingEventArgs e)
        {
            var key = ApplicationSettingType.AssessmentResultViewType.ToString();
            if (e.ChangedSetting.Equals(key))
            {
                ViewTypeChanged?.Invoke(GetGradeViewType((AssessmentResultViewType)mAppSettings.AssessmentResultViewType));
            }
        }
        /// <summary>
        /// Any grade view other than Table is stored as Graph, so the default branch gives the same
        /// result as Chart.
        /// </summary>
        private AssessmentResultViewType GetAssessmentViewType(GradeResultViewType gradeResultViewType)
        {
            switch (gradeResultViewType)
            {
                case GradeResultViewType.Table:
                    {
                        return AssessmentResultViewType.Table;
                    }
                case GradeResultViewType.Chart:
                    {
                        return AssessmentResultViewType.Graph;
                    }
                default:
                    {
                        return AssessmentResultViewType.Graph;
                    }
            }
        }
        /// <summary>
        /// Any stored value that is neither Table nor Graph, such as an integer outside the enum,
        /// is shown as Chart.
        /// </summary>
        private GradeResultViewType GetGradeViewType(AssessmentResultViewType assessmentResultViewType)
        {
            switch (assessmentResultViewType)
            {
                case AssessmentResultViewType.Table:
                    {
                        return GradeResultViewType.Table;
                    }
                case AssessmentResultViewType.Graph:
                    {
                        return GradeResultViewType.Chart;
                    }
                default:
                    {
                        return GradeResultViewType.Chart;
                    }
            }
        }

        /// <summary>
        /// Produces one GradeResult per distinct question category, and each result lists that
        /// category's questions ordered by Order.
        /// </summary>
        public Task<MilezoEventArgs<GradeData>> GetData(string assessmentId)
        {
            return PerformTask("GradeOverviewController.GetData", (ct) =>
            {
                var result = new GradeData();
                // A single grader instance serves every selection graded in this call.
                var grader = new LayerCommercialGrader();
                using (var db = mDbService.CreateReadable())
                {
                    var assessment = mAssessmentManager.GetData(db, assessmentId);
                    var questionGroup = mQuestionGroupManager.GetData(db, assessment?.QuestionGroupId);
                    // The assessment's Option narrows which questions of the group are used.
                    // Without a question group the list is empty, so the result carries only the
                    // title and no categories.
                    var questions = questionGroup == null ? new List<AssessmentQuestion>() : mQuestionManager.GetDataByGroup(db, questionGroup.Id, assessment.Option);
                    // Each category appears once, however many questions share it, and whether or
                    // not those questions are adjacent.
                    var questionCategories = questions.Select(x => x.Category).Distinct();
                    var answers = mAnswerManager.GetAllQuery(db)
                        .Where(x => x.AssessmentId == assessmentId)
                        .ToList();

                    result.Title = assessment.Name;
                    foreach (var category in questionCategories)
                    {
                        var resultItem = new GradeResult(category);
                        var orderedQuestions = questions
                            .Where(x => x.Category == category)
                            .OrderBy(x => x.Order);
                        foreach (var question in orderedQuestions)
                        {
                            // Selections are ordered by Value, so result items run from the lowest
                            // value upward. Answers record their choice as that same Value in
                            // QuestionSelectionIndex.
                            var selections = mQuestionSelectionManager.GetAllQuery(db)
                                .Where(x => x.QuestionId == question.Id)
                                .OrderBy(x => x.Value)
                                .ToList();

                            var questionResult = new GradeQuestionResult(question.Title);
                            int totalItemCount = 0;
                            foreach (var selection in selections)
                            {
                                // Counts this assessment's answers to this question that chose
                                // this selection. For example, 3 of 10 samples picking value 2
                                // gives 3.
                                var selectedItemCount = mAnswerManager.GetAllQuery(db)
                                    .Count(x => x.AssessmentId == assessmentId && x.QuestionId == question.Id && x.QuestionSelectionIndex == selection.Value);
                                // An unset sample count is graded as zero; the HasValue check below
                                // then marks every item of the question as None.
                                var gradeResult = grader.CalculateDetail(question.Order, selection.Value, assessment.SampleCount.GetValueOrDefault(), selectedItemCount);
                                questionResult.ResultItems.Add(new GradeResultItem()
                                {
                                    Name = string.Format(AssessmentStrings.GradeFormat, selection.Value),
                                    GradePercentage = gradeResult.GradePercentage,
                                    GradeState = gradeResult.GradeState,
                                });
                                // The running total across all selections shows whether every
                                // sample answered. With a sample count of 10, a total of 9
                                // triggers the Undefined marking below.
                                totalItemCount += selectedItemCount;
                            }

                            // Under sample count question has to be considered as "None" item
                            if (!assessment.SampleCount.HasValue || totalItemCount < assessment.SampleCount)
                            {
                                // Marking every item Undefined here guarantees that the first
                                // branch below sets the question itself to Undefined.
                                questionResult.ResultItems.ForEach(i => i.GradeState = Shared.Plugins.Assessment.Enums.AssessmentState.Undefined);
                            }
                            // The question takes its worst item state, in the order Undefined,
                            // ActionRequired, AttentionRequired, Good. For example, items Good,
                            // AttentionRequired, Good give AttentionRequired. A question with no
                            // selections has no items, so it falls through to Good.
                            if (questionResult.ResultItems.Any(r => r.GradeState == Shared.Plugins.Assessment.Enums.AssessmentState.Undefined))
                            {
                                questionResult.QuestionState = Shared.Plugins.Assessment.Enums.AssessmentState.Undefined;
                            }
                            else if (questionResult.ResultItems.Any(r => r.GradeState == Shared.Plugins.Assessment.Enums.AssessmentState.ActionRequired))
                            {
                                questionResult.QuestionState = Shared.Plugins.Assessment.Enums.AssessmentState.ActionRequired;
                            }
                            else if (questionResult.ResultItems.Any(r => r.GradeState == Shared.Plugins.Assessment.Enums.AssessmentState.AttentionRequired))
                            {
                                questionResult.QuestionState = Shared.Plugins.Assessment.Enums.AssessmentState.AttentionRequired;
                            }
                            else
                            {
                                questionResult.QuestionState = Shared.Plugins.Assessment.Enums.AssessmentState.Good;
                            }
                            resultItem.Answers.Add(questionResult);
                        }
                        result.Results.Add(resultItem);
                    }
                }
                return PackageTaskResult(result);
            });
        }

        /// <summary>
        /// Both API calls share the task's cancellation token. Each step returns early, so the
        /// report is only requested after a non-empty token.
        /// </summary>
        public Task<MilezoEventArgs<string>> GetReportPdf(string assessmentId, string assessmentTitle)
        {
            return PerformTask("GradeOverviewController.GetReportPdf", async (ct) =>
            {
                var reportTokenEvent = await mReportTokenManager.GetReportToken(ct);
                // A failed token event is returned as it is, carrying its own error data.
                if (!reportTokenEvent.IsSuccess)
                {
                    return reportTokenEvent;
                }
                else if (string.IsNullOrEmpty(reportTokenEvent.Data))
                {
                    // A successful response with an empty token cannot be used for the report
                    // call, so it becomes an error with the export-PDF message.
                    var errEvent = new MilezoEventArgs<string>(ResultState.Error)
                    {
                        ErrData = new MobErrorData(new MobErrorInfo()
                        {
                            Message = AssessmentStrings.Assessment_ExportPdf_Error,
                        })
                    };
                    return errEvent;
                }
                // Sends the token, assessment id and title to the report API. A failed event
                // passes through unchanged.
                var ev = await mReportManager.GetReportPdf(reportTokenEvent.Data, assessmentId, assessmentTitle, ct);
                if (ev.IsSuccess)
                {
                    // A success with an empty result string is reported with the same export error
                    // that an empty token gets.
                    if (string.IsNullOrEmpty(ev.Data))
                    {
                        var errEvent = new MilezoEventArgs<string>(ResultState.Error)
                        {
                            ErrData = new MobErrorData(new MobErrorInfo()
                            {
                                Message = AssessmentStrings.Assessment_ExportPdf_Error,
                            })
                        };
                        return errEvent;
                    }
                    else
                    {
                        return ev;
                    }
                }
                else
                {
                    return ev;
                }
            });
        }
    }
}
