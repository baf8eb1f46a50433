/*
 * Wires commercial layer notes into the shared note controller. The constructor forwards its
 * injected services and LayerCommercialNoteManager to BaseNoteController, and the overrides create
 * a LayerCommercialNote and its NoteProperty for the base class to use.
 */
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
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
    public class LayerCommercialNoteController : BaseNoteController<LayerCommercialNote, LayerCommercialNoteManager>
    {
        public LayerCommercialNoteController(ITaskSchedulerProvider schedulerProvider,
                                     IDatabaseService dbService,
                                     IInputOutputHelper ioHelper,
                                     ApplicationSettings appSettings,
                                     AttachmentManager attachmentManager,
                                     LayerCommercialNoteManager manager,
                                     Data.Productions.ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, ioHelper, appSettings, productionHelper, manager, attachmentManager)
        { }

        protected override LayerCommercialNote CreateNote(string locationId, long activityTick)
        {
            // The new note carries only the location, activity tick and creation time; other
            // fields stay at their defaults.
            var note = new LayerCommercialNote();
            note.LocationId = locationId;
            note.ActivityTick = activityTick;
            // DateTime.UtcNow.Ticks gives 100-nanosecond intervals in UTC, so the value is free of
            // time zone offsets.
            note.CreatedTime = DateTime.UtcNow.Ticks;
            return note;
        }

        protected override NoteProperty<LayerCommercialNote> CreateNoteProperty()
        {
            // Metadata is read from the shared NoteObjectInfo.
            var obj = new NoteObjectInfo();
            return new NoteProperty<LayerCommercialNote>(obj.Note);
        }
    }
}
