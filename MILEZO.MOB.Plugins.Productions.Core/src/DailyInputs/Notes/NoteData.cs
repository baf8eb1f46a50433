/*
 * Keeps the in-memory state for editing a set of notes. Each NoteData pairs one note's
 * NoteProperty with change tracking for the note and its attachments, plus records of attachments
 * whose upload failed. NoteDataList holds those entries and deletes them softly: removed note ids
 * are remembered, and Count, IndexOf and GetData all skip them, so positions refer only to notes
 * still shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using System.Runtime.Serialization;
using MILEZO.MOB.Core.ResourcesData;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes
{
    public class NoteData<TObj> where TObj : class, INote
    {
        public CrudObjData<TObj> NoteTracking { get; set; }
        public CrudObjData<Attachment> AttachmentTracking { get; set; }

        //Failed uploaded attachment ids
        public List<string> UploadedFailedAttachmentIds { get; set; }
        public Dictionary<string, string> UploadedFailedAttachmentMessage { get; set; }

        /// <summary>
        /// These members are excluded from data-contract serialization. Notes and Attachments below
        /// return the tracking objects' own lists, not separate copies.
        /// </summary>
        [IgnoreDataMember]
        public NoteProperty<TObj> NoteProperty { get; set; }
        [IgnoreDataMember]
        public List<TObj> Notes { get { return NoteTracking.Objects; } }
        [IgnoreDataMember]
        public List<Attachment> Attachments { get { return AttachmentTracking.Objects; } }

        public NoteData(NoteProperty<TObj> noteProperty)
        {
            NoteProperty = noteProperty;

            NoteTracking = new CrudObjData<TObj>();
            AttachmentTracking = new CrudObjData<Attachment>();

            UploadedFailedAttachmentIds = new List<string>();
            UploadedFailedAttachmentMessage = new Dictionary<string, string>();
        }
    }

    public class NoteDataList<TObj> where TObj : class, INote
    {
        List<string> mRemovedNoteIds;

        public List<NoteData<TObj>> Datas { get; set; }
        public int Count { get => Datas.Count(d => !mRemovedNoteIds.Contains(d.NoteProperty.Obj.Id)); }

        public NoteDataList()
        {
            Datas = new List<NoteData<TObj>>();
            mRemovedNoteIds = new List<string>();
        }

        public int IndexOf(NoteData<TObj> data)
        {
            // For example, with notes A, B and C where B was removed, IndexOf(C) is 1. A removed
            // or unknown note gives -1.
            var notes = Datas.Where(d => !mRemovedNoteIds.Contains(d.NoteProperty.Obj.Id)).Select(d => d.NoteProperty.Obj.Id).ToList();
            return notes.IndexOf(data.NoteProperty.Obj.Id);
        }

        public NoteData<TObj> GetData(int position)
        {
            var datas = Datas.Where(data => !mRemovedNoteIds.Contains(data.NoteProperty.Obj.Id)).ToList();
            // The position counts only non-removed entries, and a position past the end throws
            // ArgumentOutOfRangeException.
            return datas.ElementAt(position);
        }

        public void Add(NoteData<TObj> data)
        {
            Datas.Add(data);
        }

        public void Delete(string noteId)
        {
            // An unknown id does nothing. A found entry stays in Datas and is hidden through
            // mRemovedNoteIds.
            var note = Datas.Find(d => d.NoteProperty.Obj.Id == noteId);
            if (note != null)
            {
                mRemovedNoteIds.Add(noteId);
                note.NoteTracking.Delete(noteId);

                if (note.AttachmentTracking.Objects.Count > 0)
                {
                    // Only attachments with no ObjectId are deleted. The ids are gathered before
                    // any Delete call, so the foreach over Objects finishes before the tracking
                    // changes.
                    List<string> lAttachmentIds = new List<string>();
                    foreach (Attachment attach in note.AttachmentTracking.Objects)
                    {
                        if (attach.ObjectId == null)
                            lAttachmentIds.Add(attach.Id);
                    }

                    for (int i = 0; i < lAttachmentIds.Count; i++)
                    {
                        note.AttachmentTracking.Delete(lAttachmentIds[i]);
                    }
                }
            }
        }
    }
}
