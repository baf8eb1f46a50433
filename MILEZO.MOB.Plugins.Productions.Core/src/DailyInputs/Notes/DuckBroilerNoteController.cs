/*
 * Wires duck broiler notes into the shared note controller. Injected services and
 * DuckBroilerNoteManager are forwarded to BaseNoteController, while the overrides build a
 * DuckBroilerNote and the NoteProperty that describes it.
 */
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Roles;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.Shared.Production.Note;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using SimpleInjector;
using SQLite;
using System;



namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes
{
    public class DuckBroilerNoteController : BaseNoteController<DuckBroilerNote, DuckBroilerNoteManager>
    {
        public DuckBroilerNoteController(ITaskSchedulerProvider schedulerProvider,
                                     IDatabaseService dbService,
                                     IInputOutputHelper ioHelper,
                                     ApplicationSettings appSettings,
                                     AttachmentManager attachmentManager,
                                     DuckBroilerNoteManager manager,
                                     Data.Productions.ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, ioHelper, appSettings, productionHelper, manager, attachmentManager)
        { }

        protected override DuckBroilerNote CreateNote(string locationId, long activityTick)
        {
            // Only the location, activity tick and creation time are set here; everything else
            // keeps its default.
            var note = new DuckBroilerNote();
            note.LocationId = locationId;
            note.ActivityTick = activityTick;
            // Creation time is stored as UTC ticks, so it does not depend on the local time zone.
            note.CreatedTime = DateTime.UtcNow.Ticks;
            return note;
        }

        protected override NoteProperty<DuckBroilerNote> CreateNoteProperty()
        {
            // Metadata is taken from the shared NoteObjectInfo.
            var obj = new NoteObjectInfo();
            return new NoteProperty<DuckBroilerNote>(obj.Note);
        }
    }
}
