/*
 * Describes how layer commercial notes are stored and shown. The constructor tags the manager with
 * its plugin and resource type, and GetPropertyList returns the ordered set of property
 * descriptors the base manager works with. Time-related descriptors share the farm time zone
 * helper from the base class, and field metadata comes from the shared note object info.
 */
using MILEZO.Shared.Production.Note;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Notes.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;

using MOB.Common.DB;

using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public class LayerCommercialNoteManager :
        BaseProductionDailyInputModelManager<LayerCommercialNote>
    {
        public LayerCommercialNoteManager(
            ISyncService dataSyncService, IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Same string the notes API manager passes to its base class.
            ResourceType = "layercommercial/notes";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            var apiInfo = new NoteObjectInfo();

            // A fresh list on every call, with Id first and the modified and created times last,
            // so a caller that changes it does not affect later calls.
            List<IObjProperty> propList = new List<IObjProperty> {
                new IdProperty<LayerCommercialNote>(),

                new ActivityTickProperty<LayerCommercialNote>(mFarmTimeZoneHelper,
                    apiInfo.ActivityTick),
                new NoteProperty<LayerCommercialNote>(apiInfo.Note),
                new LocationIdProperty<LayerCommercialNote>(),

                new ModifiedTimeProperty<LayerCommercialNote>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LayerCommercialNote>(mFarmTimeZoneHelper)
            };

            return propList;
        }
    }
}
