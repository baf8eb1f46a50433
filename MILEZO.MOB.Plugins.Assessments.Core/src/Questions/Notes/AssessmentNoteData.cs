/*
 * Holds the note screen's state: the answer, attachment tracking, and the attachments that failed
 * to upload with their messages. The constructor fills every member with an empty instance, so new
 * data can be appended to without null checks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Assessments.Answers;

namespace MILEZO.MOB.Plugins.Assessments.Core.Questions.Notes
{
    public class AssessmentNoteData
    {
        public readonly int NOTE_LENGTH = 100;
        public AssessmentAnswer Answer { get; set; }
        public CrudObjData<Attachment> AttachmentTracking { get; set; }
        /// <summary>
        /// Attachments is a view of AttachmentTracking.Objects. Serializers that honor
        /// IgnoreDataMember leave it out, so the list is carried only by AttachmentTracking.
        /// </summary>
        [IgnoreDataMember]
        public List<Attachment> Attachments
        {
            get { return AttachmentTracking.Objects; }
        }

        public List<string> UploadedFailedAttachmentIds { get; set; }
        
        public Dictionary<string, string> UploadedFailedAttachmentMessage{ get; set; }
        
        public AssessmentNoteData()
        {
            Answer = new AssessmentAnswer();
            AttachmentTracking = new CrudObjData<Attachment>();
            UploadedFailedAttachmentIds = new List<string>();
            UploadedFailedAttachmentMessage = new Dictionary<string, string>();
        }
    }
}
