/*
 * Loads and saves the answers to one assessment's questions, grouping each set of answers under an
 * answer group id (the code's own comments call one set a bird). GetData reads the assessment, its
 * question group, questions, selections and any stored answers through one readable unit of work.
 * It pairs each question with its stored answer or with a new in-memory answer carrying a group
 * id. SetData writes one answer through one writable unit of work: it records the answer group
 * unless isWeightSaved is set, creates or updates the answer, applies attachment changes and then
 * commits. GetNextAnswerGroupId steps through existing groups in the order of their earliest
 * answer.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Assessments.QuestionGroups;
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Assessments.QuestionSelections;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Helper;
using ResourcesData = MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Plugins.Assessments.Core.Questions.Notes;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Assessments.Core.Questions
{
    /// <summary>
    /// Passes the scheduler provider's medium priority scheduler to the base; GetData,
    /// GetNextAnswerGroupId and SetData wrap their work in PerformTask and return the packaged
    /// result as a task.
    /// </summary>
    public class AssessmentQuestionController : CoreController
    {
        /// <summary>
        /// Each manager call below receives the unit of work opened by the calling method, so all
        /// reads or writes of one call share it.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Only SelectedFarm is read, to stamp FarmId on answers that GetData builds in memory.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly AssessmentManager mAssessmentManager;
        private readonly AssessmentQuestionGroupManager mAssessmentQuestionGroupManager;
        private readonly AssessmentQuestionManager mAssessmentQuestionManager;
        private readonly AssessmentQuestionSelectionManager mAssessmentQuestionSelectionManager;
        private readonly AssessmentAnswerManager mAssessmentAnswerManager;
        private readonly AnswerGroupManager mAnswerGroupManager;
        private readonly AttachmentManager mAttachmentManager;

        private readonly IInputOutputHelper mIoHelper;
        public AssessmentQuestionController(ITaskSchedulerProvider schedulerProvider,
                                          IDatabaseService dbService,
                                          ApplicationSettings appSettings,
                                          AssessmentManager assessmentManager,
                                          AssessmentQuestionGroupManager assessmentQuestionGroupManager,
                                          AssessmentQuestionManager assessmentQuestionManager,
                                          AssessmentQuestionSelectionManager assessmentQuestionSelectionManager,
                                          AssessmentAnswerManager assessmentAnswerManager,
                                          AnswerGroupManager answerGroupManager,
                                          AttachmentManager attachmentManager,
                                          IInputOutputHelper ioHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mAssessmentManager = assessmentManager;
            mAssessmentQuestionGroupManager = assessmentQuestionGroupManager;
            mAssessmentQuestionManager = assessmentQuestionManager;
            mAssessmentQuestionSelectionManager = assessmentQuestionSelectionManager;
            mAssessmentAnswerManager = assessmentAnswerManager;
            mAnswerGroupManager = answerGroupManager;
            mAttachmentManager = attachmentManager;
            mIoHelper = ioHelper;
        }

        /// <summary>
        /// answerGroupId may be null for a group that has no answers yet; in that case no answers
        /// are loaded, and every question gets a new answer under a fresh group id.
        /// </summary>
        public Task<MilezoEventArgs<AssessmentQuestionData>> GetData(string assessmentId,
                                                                        string answerGroupId)
        {
            return PerformTask<MilezoEventArgs<AssessmentQuestionData>>(nameof(AssessmentQuestionController) + ".GetData",
                  ct =>
                  {
                      using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                      {
                          AssessmentQuestionData data = new AssessmentQuestionData();

                          // get assessment
                          data.Assessment = mAssessmentManager.GetData(readableDb, assessmentId);

                          // get question group 
                          data.QuestionGroup = mAssessmentQuestionGroupManager.GetData(readableDb, data.Assessment?.QuestionGroupId);

                          // get question
                          List<AssessmentQuestion> questions = mAssessmentQuestionManager.GetDataByGroup(readableDb, data.QuestionGroup?.Id, data.Assessment.Option);

                          // get question selection
                          List<AssessmentQuestionSelection> selections = mAssessmentQuestionSelectionManager.GetDataByGroup(readableDb, data.QuestionGroup?.Id);

                          // get answers
                          List<AssessmentAnswer> answers = answerGroupId != null ? mAssessmentAnswerManager.GetDataByGroup(readableDb, answerGroupId) : new List<AssessmentAnswer>();

                          // If the answerId group not exist yet
                          // create a new answer group Id to save
                          if (String.IsNullOrEmpty(answerGroupId))
                          {
                              // The id is generated once, before the loop, so every new answer
                              // built in this call shares one GroupId and forms one new group.
                              answerGroupId = Guid.NewGuid().ToString();
                          }

                          // QuestionInfos keep the order in which the question manager returned
                          // the questions.
                          foreach (AssessmentQuestion question in questions)
                          {
                              AssessmentQuestionInfo questionInfo = new AssessmentQuestionInfo();
                              questionInfo.Question = question;

                              // Get the selection by question id and sorting by value
                              questionInfo.Selections = (from i in selections
                                                         where i.QuestionId == question.Id
                                                         orderby i.Value
                                                         select i).ToList();

                              // Check if this is new answer or not
                              AssessmentAnswer answer = answers.FirstOrDefault(i => i.QuestionId == question.Id);
                              // No stored answer for this question in the group, so a new answer
                              // is built; if several stored answers share a QuestionId,
                              // FirstOrDefault keeps only the first.
                              if (answer == null)
                              {
                                  questionInfo.IsNewAnswer = true;

                                  // The new answer exists only in memory until SetData stores it
                                  // through its create path; CreatedTime and ModifiedTime are UTC
                                  // ticks from two separate clock reads.
                                  questionInfo.Answer = new AssessmentAnswer
                                  {
                                      AssessmentId = assessmentId,
                                      FarmId = mAppSettings.SelectedFarm,
                                      GroupId = answerGroupId,
                                      QuestionId = question.Id,
                                      CreatedTime = DateTime.UtcNow.Ticks,
                                      ModifiedTime = DateTime.UtcNow.Ticks
                                  };
                              }
                              else
                              {
                                  // Attachments are looked up by the answer's Id, the same value
                                  // SetAttachment writes into ObjectId; HasAttachment is true when
                                  // the answer has Notes or at least one attachment.
                                  questionInfo.Answer = answer;

                                  // get the attachment
                                  List<Attachment> attachments = mAttachmentManager.GetAllDataByObjectId(readableDb, answer.Id);

                                  //  check to see if there is an attachment
                                  questionInfo.HasAttachment = answer.Notes != null || attachments.Count > 0;
                              }

                              // Only loaded answers get HasAttachment set; new answers keep its
                              // default of false.
                              data.QuestionInfos.Add(questionInfo);
                          }

                          return PackageTaskResult(data);
                      }



                  }, null);
        }

        /// <summary>
        /// Returns the id of the group after currentAnswerGroupId, or null when there is none.
        /// </summary>
        public Task<MilezoEventArgs<string>> GetNextAnswerGroupId(string assessmentId, string currentAnswerGroupId)
        {
            return PerformTask<MilezoEventArgs<string>>(nameof(AssessmentQuestionController) + ".GetNextAnswerGroup",
                ct =>
                {
                    // Stays null when the assessment has no answers, when currentAnswerGroupId is
                    // null or empty, when the id is not found, or when it is the last group.
                    string nextAnswerGroupId = null;

                    // All answers of the assessment are materialised and then grouped by GroupId,
                    // and the groups are ordered by their earliest CreatedTime. For example, if
                    // group A starts at tick 100 and group B at tick 50, the order is B, A:
                    // current B gives A, and current A gives null.
                    using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                    {
                        // Find all answer groups order by time
                        var answerGroups = mAssessmentAnswerManager.GetAllQuery(readableDb).Where(x => x.AssessmentId == assessmentId).OrderBy(x => x.CreatedTime).ToList().GroupBy(answer => answer.GroupId).Select(group => new { GroupId = group.FirstOrDefault().GroupId, Answers = group.OrderBy(x => x.CreatedTime) }).OrderBy(group => group.Answers.FirstOrDefault().CreatedTime).ToList();

                        if (answerGroups.Count > 0)
                        {
                            if (!String.IsNullOrEmpty(currentAnswerGroupId))
                            {
                                // If the current answer group id already exist, find the next answer group id
                                int currentGroupIndex = answerGroups.FindIndex(x => x.Answers.FirstOrDefault().GroupId == currentAnswerGroupId);
                                // The bound check stops at the last group; with three groups,
                                // index 2 fails the check and leaves the result null, as does a
                                // missing id (index -1).
                                if (currentGroupIndex >= 0 && currentGroupIndex < (answerGroups.Count - 1))
                                {
                                    nextAnswerGroupId = answerGroups.ElementAt(currentGroupIndex + 1).GroupId;
                                }
                            }
                            else
                            {
                                // No current group means a new bird: it gets no group id here, so
                                // GetData starts a new group rather than reopening the first bird.
                            }
                        }
                    }

                    return PackageTaskResult(nextAnswerGroupId);
                }, null);
        }

        /// <summary>
        /// isEdit chooses between updating the stored answer and creating it; noteData and
        /// answerGroup may be null.
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(AssessmentAnswer data, bool isEdit, AssessmentNoteData noteData, bool isWeightSaved = false, AnswerGroup answerGroup = null)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>(nameof(AssessmentQuestionController) + ".SetData",
                ct =>
                {
                    using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable(true))
                    {
                        // With isWeightSaved true, no answer group is written in this call.
                        if (!isWeightSaved)
                        {
                            if (answerGroup == null)
                            {
                                // Without a supplied group, one is built from the answer's GroupId
                                // and AssessmentId, so its Id matches the group id GetData gave
                                // the new answers.
                                answerGroup = new AnswerGroup
                                {
                                    Id = data.GroupId,
                                    AssessmentId = data.AssessmentId
                                };
                            }
                            // Reached on every save with isWeightSaved false, edits included, and
                            // it always goes through the manager's create call.
                            SetAnswerGroup(writableDb, answerGroup);
                        }

                        MasterChangeInfo answerChangeInfo = null;
                        // The update path builds a property list from the answer and applies it to
                        // the row matching data.Id; the create path inserts the whole answer.
                        if (isEdit)
                        {
                            // Update
                            var objPropertyList = mAssessmentAnswerManager.GetPropertyListAndInit(data);
                            answerChangeInfo = mAssessmentAnswerManager.UpdateBySelectedFarm(writableDb, data.Id, objPropertyList);
                        }
                        else
                        {
                            answerChangeInfo = mAssessmentAnswerManager.CreateBySelectedFarm(writableDb, data);
                        }

                        // Create/Remove the attachment
                        SetAttachment(writableDb, noteData);

                        // The group, answer and attachment writes are committed together only
                        // here; if any step before this throws, Commit is not reached.
                        writableDb.Commit();

                        // Only the answer's change info is returned, not that of the group or the
                        // attachments.
                        return PackageTaskResult(answerChangeInfo);
                    }


                }, null);


        }

        /// <summary>
        /// Applies the note's tracked attachment changes: new attachments are created at once, and
        /// deletions are collected and sent in one call after the loop. A null note does nothing.
        /// If storage preparation returns false, nothing is created, and nothing is deleted because
        /// the id list stays empty.
        /// </summary>
        private void SetAttachment(DatabaseUnitOfWork writableDb, AssessmentNoteData data)
        {
            if (data != null)
            {
                List<string> attachmentIds = new List<string>();
                //// save the attachment
                if (StorageHelper.PrepareAttachmentStorage(mIoHelper))
                {
                    // ObjStatus is keyed by attachment id, and each value holds the change status
                    // for that attachment.
                    foreach (var objStatus in data.AttachmentTracking.ObjStatus)
                    {
                        // The attachment is looked up by the tracked key. Only the Create branch uses
                        // it, so a Create status without a matching object would fail on the next
                        // assignment.
                        Attachment attachment = data.AttachmentTracking.Objects.FirstOrDefault(o => o.Id == objStatus.Key);

                        switch (objStatus.Value.Status)
                        {
                            case ResourcesData.ObjStatus.CrudStatus.Create:

                                // this is new attachment
                                attachment.ObjectId = data.Answer.Id;
                                // Setting ObjectId to the note's answer Id links the attachment to
                                // that answer, so GetData finds it when it reloads the group.
                                mAttachmentManager.CreateBySelectedFarm(writableDb, attachment);
                                break;

                            case ResourcesData.ObjStatus.CrudStatus.Delete:
                                // Only the key is needed for deletion; the tracked attachment
                                // object is not used on this path.
                                attachmentIds.Add(objStatus.Key);
                                break;
                            default:
                                // for existing attachment that are
                                // not updated, do nothing
                                break;
                        }
                    }
                }

                // Delete as needed
                if (attachmentIds.Count > 0)
                {
                    // All collected ids go to the manager in one call, inside the same unit of
                    // work as the creates.
                    mAttachmentManager.DeleteBySelectedFarm(writableDb, attachmentIds);
                    attachmentIds.Clear();
                }
            }
        }


        /// <summary>
        /// A null group is skipped; otherwise the group goes through the manager's create call with
        /// the given unit of work.
        /// </summary>
        private void SetAnswerGroup(DatabaseUnitOfWork writableDb, AnswerGroup data)
        {
            if (data != null)
            {
                mAnswerGroupManager.CreateBySelectedFarm(writableDb, data);
            }
        }

        /// <summary>
        /// Runs synchronously on the caller's thread rather than through PerformTask, and opens its
        /// own readable unit of work; it returns the number of answer groups stored for the
        /// assessment.
        /// </summary>
        public int GetAllAnswerGroupByAssessmentId(string assessmentId)
        {
            using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
            {
                return mAnswerGroupManager.GetDataByAssessment(readableDb, assessmentId).Count();
            }
        }

        /// <summary>
        /// True only when the group exists and its AnimalWeight is non-null.
        /// </summary>
        public bool HasAnimalWeight(AnswerGroup answerGroup)
        {
            if (answerGroup == null || answerGroup.AnimalWeight == null)
            {
                return false;
            }

            return true;
        }

    }

    /// <summary>
    /// GetData's result; QuestionInfos starts as an empty list so GetData can add to it directly.
    /// </summary>
    public class AssessmentQuestionData
    {
        public Assessment Assessment { get; set; }
        public AssessmentQuestionGroup QuestionGroup { get; set; }
        public List<AssessmentQuestionInfo> QuestionInfos { get; set; } = new List<AssessmentQuestionInfo>();
    }

    /// <summary>
    /// One question with its sorted selections and its answer; IsNewAnswer is true when GetData
    /// built Answer in memory rather than loading it.
    /// </summary>
    public class AssessmentQuestionInfo
    {
        public AssessmentQuestion Question { get; set; }
        public List<AssessmentQuestionSelection> Selections { get; set; }
        public AssessmentAnswer Answer { get; set; }
        public bool IsNewAnswer { get; set; }
        public bool HasAttachment { get; set; }

    }
}
