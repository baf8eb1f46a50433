/*
 * Manages the locally stored daily dead-bird inputs of layer farms. The constructor passes its
 * services to the shared daily-input manager and sets the plugin and resource type.
 * GetPropertyList describes the record's fields: identity, time, gender, overall and per-reason
 * death counts, calculated totals, location, move-in, timestamps, the serialized reason list and
 * the source type.
 */
using System.Collections.Generic;
using MOB.Common.DB;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    /// <summary>
    /// The generic base fixes the managed model type to LayerCommercialDeadBird.
    /// </summary>
    public class LayerCommercialDeadBirdManager : BaseProductionDailyInputModelManager<LayerCommercialDeadBird>
    {
        

        public LayerCommercialDeadBirdManager(IDatabaseService dbService, 
            ISyncService dataSyncService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper) : 
            base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            // Both plugin types get the same value. The resource type follows the same
            // "layercommercial/..." path style that the API managers pass to their base class.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "layercommercial/deadbirds";
        }

        /// <summary>
        /// A new list is built on every call. ActivityTick, ModifiedTime and CreatedTime receive
        /// the farm time zone helper. The general death and selected properties, and each cause
        /// such as cardiac death or predator, all receive the same DeathCount descriptor.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // One object info instance supplies every field descriptor passed to the properties
            // below.
            var deadObjectInfo = new LayerDeadBirdObjectInfo();
            // The calculated sum and total properties, gender, id and ByReasonProperty take no
            // descriptor. Location and move-in use their own descriptors.
            return new List<IObjProperty>
                {
                    new IdProperty<LayerCommercialDeadBird>(),
                    new ActivityTickProperty<LayerCommercialDeadBird>(mFarmTimeZoneHelper, deadObjectInfo.ActivityTick),
                    new GenderProperty<LayerCommercialDeadBird>(),
                    new GeneralDeathProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new GeneralSelectedProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new CalculatedSumOfDeadProperty<LayerCommercialDeadBird>(),
                    new CalculatedSumOfSelectedProperty<LayerCommercialDeadBird>(),
                    new CalculatedTotalProperty<LayerCommercialDeadBird>(),
                    new ByReasonProperty<LayerCommercialDeadBird>(true),
                    new DeadProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new CardiacDeathProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new SuffocationProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new CrushedProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new PredatorProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new AbnormalProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new SmallProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new EmaciatedProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new CannibalismProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new LegProblemProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new DiarrheaProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new RespiratoryDiseasesProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new OtherDiseasesProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new OtherReasonsProperty<LayerCommercialDeadBird>(deadObjectInfo.DeathCount),
                    new LocationIdProperty<LayerCommercialDeadBird>(deadObjectInfo.LocationId),
                    new MoveInIdProperty<LayerCommercialDeadBird>(deadObjectInfo.MoveInId),
                    new ModifiedTimeProperty<LayerCommercialDeadBird>(mFarmTimeZoneHelper),
                    new CreatedTimeProperty<LayerCommercialDeadBird>(mFarmTimeZoneHelper),
                    new DeadReasonValueListProperty<LayerCommercialDeadBird>(), // JSON property (for syncing)
                    new SourceTypeProperty<LayerCommercialDeadBird>(),
                };
        }


    }
}
