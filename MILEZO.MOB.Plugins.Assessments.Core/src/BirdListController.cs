/*
 * Builds and edits the per-bird list of one assessment, where each bird is a group of answers
 * sharing a GroupId. GetData reads the assessment, its question group and its answers in one
 * readable unit. It turns each answer group into a numbered row that shows its answer count
 * against the question count. PostDelete removes one row's answers, rechecks whether the
 * assessment has enough birds and renumbers the rows. Both run through PerformTask on the medium
 * priority scheduler passed to the base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Assessments.QuestionGroups;
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using Newtonsoft.Json;

namespace MILEZO.MOB.Plugins.Assessments.Core
{
    public class BirdListController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mTimezoneHelper;
        private AssessmentManager mAssessmentManager;
        private AssessmentQuestionGroupManager mQuestionGroupManager;
        private AssessmentQuestionManager mQuestionManager;
        private AssessmentAnswerManager mAnswerManager;

        public BirdListController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper timeZoneHelper,
            AssessmentManager assessmentManager,
            AssessmentQuestionGroupManager questionGroupManager,
            AssessmentQuestionManager questionManager,
            AssessmentAnswerManager answerManager
        ) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mTimezoneHelper = timeZoneHelper;
            mAssessmentManager = assessmentManager;
            mQuestionGroupManager = questionGroupManager;
            mQuestionManager = questionManager;
            mAnswerManager = answerManager;
        }

        public Task<MilezoEventArgs<BirdListData>> GetData(string assessmentId)
        {
            return PerformTask("BirdListController.GetData", (ct) =>
            {
                var data = new BirdListData();
                var rowDatas = new List<BirdListRowData>();

                using (var readableDb = mDbService.CreateReadable())
                {
                    var assessment = mAssessmentManager.GetData(readableDb, assessmentId);
                    var questionGroup = mQuestionGroupManager.GetData(readableDb, assessment?.QuestionGroupId);
                    // totalCount is the number of questions in the assessment's question group for
                    // its Option, and every row shares it. With no assessment or no question group
                    // it is 0.
                    var totalCount = questionGroup != null ? mQuestionManager.GetDataByGroup(readableDb, questionGroup.Id, assessment.Option).Count() : 0;
                    // Answers are filtered and sorted before ToList, so grouping runs in memory,
                    // and the groups are then ordered by their earliest answer. Example: answers
                    // of group A at 10:00 and 10:05 and of group B at 09:30 make B Bird 1 and A
                    // Bird 2.
                    var answerGroups = mAnswerManager.GetAllQuery(readableDb)
                           .Where(x => x.AssessmentId == assessmentId)
                           .OrderBy(x => x.CreatedTime)
                           .ToList()
                           .GroupBy(answer => answer.GroupId) // Group by `group_id`
                           .Select(group => new { answers = group.OrderBy(x => x.CreatedTime) }) // Order each group by `csd`
                           .OrderBy(group => group.answers.FirstOrDefault()?.CreatedTime) // Order groups by earliest `csd`
                           .ToList();

                    data.Title = assessment?.Name;
                    // The assessment counts as completed once the number of answer groups reaches
                    // SampleCount. SampleCount 5 with 3 groups gives false, and with 5 or more
                    // groups gives true. A null assessment makes the lifted comparison false.
                    data.IsCompleted = assessment?.SampleCount <= answerGroups.Count;

                    // One time property is reused for all rows, so on each pass Obj must be set
                    // and Initialize called before GetDisplay.
                    var timeProp = new CreatedTimeProperty<AssessmentAnswer>(mTimezoneHelper);

                    for (int i = 0; i < answerGroups.Count; i++)
                    {
                        var answerGroup = answerGroups[i];

                        var completedCount = answerGroup.answers.Count();
                        // GroupBy never yields an empty group, so answer is not null here. Each
                        // group is sorted ascending, so this is the group's earliest answer, and
                        // its time becomes LastModifiedTime.
                        var answer = answerGroup.answers.FirstOrDefault();
                        timeProp.Obj = answer;
                        timeProp.Initialize();

                        // Name uses the one-based position i + 1 in the ordered groups, while
                        // Index keeps the zero-based i.
                        rowDatas.Add(new BirdListRowData()
                        {
                            Index = i,
                            Name = string.Format(AssessmentStrings.BirdFormat, i + 1),
                            AssessmentAnswerGroupId = answer.GroupId,
                            LastModifiedTime = timeProp.GetDisplay(),
                            CompletedCount = completedCount,
                            TotalCount = totalCount
                        });
                    }
                }

                data.SetData(rowDatas.ToImmutableList());
                return PackageTaskResult(data);
            });
        }

        /// <summary>
        /// Deletes every answer in rowData's group, then updates datas in place: IsCompleted and
        /// the row names. The same datas object is returned on success, and any exception becomes
        /// an Error result instead of propagating.
        /// </summary>
        public Task<MilezoEventArgs<BirdListData>> PostDelete(string assessmentId, BirdListData datas, BirdListRowData rowData)
        {
            return PerformTask("BirdListController.Delete", (ct) =>
            {
                try
                {
                    //Delete Answer
                    using (var writableDb = mDbService.CreateWritable())
                    {
                        var answers = mAnswerManager.GetDataByGroup(writableDb, rowData.AssessmentAnswerGroupId);

                        foreach (var answer in answers)
                            mAnswerManager.DeleteBySelectedFarm(writableDb, answer.Id);

                        // The deletes are committed before the readable unit below is opened, so
                        // the recount there works on what remains.
                        writableDb.Commit();
                    }

                    //Update Assessment
                    using (var readableDb = mDbService.CreateReadable())
                    {
                        var answers = mAnswerManager.GetDataByGroup(readableDb, rowData.AssessmentAnswerGroupId);

                        foreach (var answer in answers)
                            mAnswerManager.DeleteBySelectedFarm(readableDb, answer.Id);

                        var assessment = mAssessmentManager.GetData(readableDb, assessmentId);
                        // This totalCount counts distinct GroupId values among the assessment's
                        // answers, which is the number of birds. With SampleCount 3, three birds
                        // before the delete leave 2, so IsCompleted becomes false.
                        int totalCount = mAnswerManager.GetAllQuery(readableDb)
                            .Where(x => x.AssessmentId == assessmentId)
                            .GroupBy(answer => answer.GroupId)
                            .Count();
                        datas.IsCompleted = assessment?.SampleCount <= totalCount;
                    }

                    //Update Row Name Label
                    for (int i = 0; i < datas.Datas.Count; i++)
                    {
                        var data = datas.Datas[i];
                        data.Name = string.Format(AssessmentStrings.BirdFormat, i + 1);
                    }

                    return Task.FromResult(new MilezoEventArgs<BirdListData>()
                    {
                        Data = datas
                    });
                }
                catch (Exception)
                {
                    return Task.FromResult(new MilezoEventArgs<BirdListData>(ResultState.Error));
                }
            });
        }
    }
}
