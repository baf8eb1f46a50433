/*
 * Builds, saves and restores the state of an assessment answer's note screen. GetData runs through
 * PerformTask on the medium-priority scheduler. It either returns the note data it is given or
 * builds fresh data for the answer. Fresh data lists the answer's attachments and its failed
 * uploads, newest first, and records each failed id with any error message found in the sync
 * change table. SaveInstanceState and the two restore methods turn AssessmentNoteData into a
 * string and back through Serialize and Deserialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Assessments.Answers;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Assessments.Core.Questions.Notes
{
    public class AssessmentNoteController: CoreController
    {
        protected readonly IDatabaseService mDbService;
        protected readonly IInputOutputHelper mIoHelper;
        protected readonly AttachmentManager mAttachmentManager;
        
        public string GetTitle(int animalNumber)
        {
            // The animal number is inserted into the localized Note_Title format string.
            return string.Format(Resources.AssessmentStrings.Note_Title, animalNumber);
        }

        public AssessmentNoteController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, IInputOutputHelper ioHelper, AttachmentManager attachmentManager) 
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mIoHelper = ioHelper;
            mAttachmentManager = attachmentManager;
        }

        public virtual Task<MilezoEventArgs<AssessmentNoteData>> GetData(AssessmentAnswer obj, AssessmentNoteData noteData)
        {
            return PerformTask(nameof(AssessmentNoteController) + ".GetData", (ct) =>
            {
                var task = new MilezoEventArgs<AssessmentNoteData>();
                
                using (var readableDb = mDbService.CreateReadable())
                {
                    // Non-null noteData is returned as is, so data already held by the caller is
                    // not replaced with database contents.
                    task.Data = noteData == null
                        ? CreateResult(readableDb, obj)
                        : noteData;
                }

                return Task.FromResult(task);
            });
        }

        /// <summary>
        /// Wraps the answer in new note data and fills its attachments through GetNoteAttachment,
        /// which opens its own readable unit.
        /// </summary>
        AssessmentNoteData CreateResult(DatabaseUnitOfWork readableDb, AssessmentAnswer obj)
        {
            var noteData = new AssessmentNoteData()
            {
                Answer = obj
            };
            
            // note attachment
            GetNoteAttachment(obj.Id, noteData);

            return noteData;
        }

        void GetNoteAttachment(string objectId, AssessmentNoteData noteData)
        {
            using (var readableDb = mDbService.CreateReadable())
            {
                var list = mAttachmentManager.GetAllDataByObjectId(readableDb, objectId);
                var failedList = mAttachmentManager.GetFailedDataByObjectId(readableDb, objectId);

                // handle data uploaded failed (skip those already in the normal list)
                failedList.RemoveAll((a) =>
                {
                    // A failed entry whose Id is also in the normal list is dropped so it is not
                    // listed twice; normal {A,B} and failed {B,C} leave failed {C}.
                    return list.FindIndex((att) => att.Id == a.Id) >= 0;
                });
                
                var objects = new List<Attachment>(list);
                objects.AddRange(failedList);
                // The merged list is sorted newest first by CreatedTime before it is added to the
                // tracking objects.
                objects = objects.OrderByDescending((attachment) => attachment.CreatedTime).ToList();
                noteData.AttachmentTracking.Objects.AddRange(objects);
                
                // show failed message if exist
                var failedIds = failedList.Select((a) => a.Id);
                // Only the failed ids left after de-duplication are marked, so an attachment that
                // is in both lists is not flagged as failed.
                noteData.UploadedFailedAttachmentIds.AddRange(failedIds);

                // retrieve uploaded error message
                var failedMsg = new Dictionary<string, string>();
                // The first MasterChangeInfo row for each failed id supplies its error message.
                // Ids with no such row get no entry.
                foreach (var failedId in failedIds)
                {
                    var info = readableDb.Db.Connection
                        .Table<MILEZO.MOB.Data.Sync.Model.Table.MasterChangeInfo>()
                        .FirstOrDefault(x => x.ObjectId == failedId);
                    
                    if (info != null)
                    {
                        failedMsg[failedId] = info.ErrorMessage;
                    }
                }

                noteData.UploadedFailedAttachmentMessage = failedMsg;
            }
        }

        public string SaveInstanceState(AssessmentNoteData data)
        {
            return data.Serialize();
        }

        public AssessmentNoteData RestoreInstanceState(string value)
        {
            return value.Deserialize<AssessmentNoteData>();
        }

        /// <summary>
        /// Deserializes the same way as RestoreInstanceState.
        /// </summary>
        public AssessmentNoteData RestorePageData(string data)
        {
            return data.Deserialize<AssessmentNoteData>();
        }
    }
}
