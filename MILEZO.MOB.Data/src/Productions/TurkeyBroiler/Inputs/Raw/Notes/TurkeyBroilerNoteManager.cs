/*
 * Manages locally stored turkey notes as daily inputs. It tags them with plugin names and the sync
 * resource type, and declares which fields the generic property machinery handles.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Helper;
using MOB.Common.DB;
using MILEZO.Shared.Production.Note;


namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    public class TurkeyBroilerNoteManager : BaseProductionDailyInputModelManager<TurkeyBroilerNote>
    {
        /// <summary>
        /// Sets the plugin names and ResourceType on the base manager. Unlike the feed consumption
        /// manager, it needs no silo lookup.
        /// </summary>
        public TurkeyBroilerNoteManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper) :base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/notes";
        }

        /// <summary>
        /// Builds a fresh property list on each call. The activity time and timestamps use the farm
        /// time zone helper, and NoteObjectInfo supplies metadata for the activity tick and note
        /// fields.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new NoteObjectInfo();

            var propertyList = new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerNote>(),
                new ActivityTickProperty<TurkeyBroilerNote>(mFarmTimeZoneHelper,objInfo.ActivityTick),
                new NoteProperty<TurkeyBroilerNote>(objInfo.Note),    
                new LocationIdProperty<TurkeyBroilerNote>(), 
                new ModifiedTimeProperty<TurkeyBroilerNote>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<TurkeyBroilerNote>(mFarmTimeZoneHelper),
            };

            return propertyList;
        }
    }
}
