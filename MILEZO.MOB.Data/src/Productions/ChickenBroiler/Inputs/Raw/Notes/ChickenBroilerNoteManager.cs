/*
 * Sets up the local model manager for broiler notes. The constructor fixes the plugin, UI plugin
 * and resource identifiers. GetPropertyList describes which note fields are exposed and how. Each
 * property adapter is typed to ChickenBroilerNote. The time-based adapters share the farm
 * time-zone helper from the base class, and the note-specific adapters take their descriptors from
 * a NoteObjectInfo.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Production.Note;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public class ChickenBroilerNoteManager : BaseProductionDailyInputModelManager<ChickenBroilerNote>
    {
        public ChickenBroilerNoteManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "broiler/notes";
        }

        /// <summary>
        /// A new NoteObjectInfo and a new list are built on each call, so a caller that changes the
        /// returned list does not affect later calls. IdProperty and LocationIdProperty take no
        /// descriptor here.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new NoteObjectInfo();
            return new List<IObjProperty>
            {
                new IdProperty<ChickenBroilerNote>(),
                new ActivityTickProperty<ChickenBroilerNote>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new NoteProperty<ChickenBroilerNote>(objInfo.Note),
                new LocationIdProperty<ChickenBroilerNote>(),

                new ModifiedTimeProperty<ChickenBroilerNote>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<ChickenBroilerNote>(mFarmTimeZoneHelper),
            };
        }
    }
}
