/*
 * Wires turkey broiler notes into the shared note controller. The constructor passes its injected
 * services and TurkeyBroilerNoteManager to BaseNoteController, and the overrides create a
 * TurkeyBroilerNote and its NoteProperty. Unlike the chicken, duck and layer controllers, it takes
 * its note metadata from TurkeyNoteObjectInfo.
 */
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Roles;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using SimpleInjector;
using SQLite;
using System;



namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Notes
{
    public class TurkeyBroilerNoteController : BaseNoteController<TurkeyBroilerNote, TurkeyBroilerNoteManager>
    {
        public TurkeyBroilerNoteController(ITaskSchedulerProvider schedulerProvider,
                                     IDatabaseService dbService,
                                     IInputOutputHelper ioHelper,
                                     ApplicationSettings appSettings,
                                     AttachmentManager attachmentManager,
                                     TurkeyBroilerNoteManager manager,
                                     Data.Productions.ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, ioHelper, appSettings, productionHelper, manager, attachmentManager)
        { }

        protected override TurkeyBroilerNote CreateNote(string locationId, long activityTick)
        {
            // Only the location, activity tick and creation time are filled in; other fields keep
            // their defaults.
            var note = new TurkeyBroilerNote();
            note.LocationId = locationId;
            note.ActivityTick = activityTick;
            // UTC ticks keep the creation time independent of the device's time zone.
            note.CreatedTime = DateTime.UtcNow.Ticks;
            return note;
        }

        protected override NoteProperty<TurkeyBroilerNote> CreateNoteProperty()
        {
            // TurkeyNoteObjectInfo replaces the shared NoteObjectInfo here, so turkey notes can
            // carry their own property metadata.
            var obj = new TurkeyNoteObjectInfo();
            return new NoteProperty<TurkeyBroilerNote>(obj.Note);
        }
    }
}
