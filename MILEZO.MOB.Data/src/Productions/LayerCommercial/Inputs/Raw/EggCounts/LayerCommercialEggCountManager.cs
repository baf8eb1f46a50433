/*
 * Sets up the manager for commercial-layer daily egg-count records and builds the ordered list of
 * property descriptors that describes one record. The constructor passes the injected database,
 * sync, settings and farm time-zone services to the base manager, then sets the plugin and
 * resource identifiers. GetPropertyList builds a new descriptor list on each call. The editable
 * Class A and Class B counts take their Required, Min and Max from the single EggCount metadata on
 * LayerEggCountObjectInfo. The calculated sum and total descriptors only read values already held
 * on the record.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts.Properties;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public class LayerCommercialEggCountManager : BaseProductionDailyInputModelManager<LayerCommercialEggCount>
    {
        #region Constructors

        /// <summary>
        /// All four dependencies go straight to the base constructor. GetPropertyList later reads
        /// the base member mFarmTimeZoneHelper for the activity-tick, modified-time and
        /// created-time descriptors.
        /// </summary>
        public LayerCommercialEggCountManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            // Both plugin identifiers get the same value here, so changing one without the other
            // makes them differ.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "layercommercial/eggcounts";
        }

        #endregion Constructors

        #region Base Class Overrides

        /// <summary>
        /// Each call builds new descriptor objects, so a caller that edits the returned list does
        /// not change later results. The list order is: id, the daily-input fields, the six Class A
        /// sizes, then the Class B counts. Each Class B header descriptor sits directly before the
        /// counts indented under it, so reordering entries splits those groups. Location and
        /// move-in links, the timestamps and the value list come last.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            //For mapping simple property names...not critical for this manager
            var pluginObjInfo = new LayerEggCountObjectInfo();

            // The Class A and Class B count descriptors all use the metadata constructor with the
            // same pluginObjInfo.EggCount. Changing its Required, Min or Max therefore changes
            // every one of them at once. For example, a Max of 100000 would cap XXL and Floor
            // alike.
            return new List<IObjProperty>
            {
                //Required
                new IdProperty<LayerCommercialEggCount>(),

                //Base Class Properties - DAILY INPUT
                new ActivityTickProperty<LayerCommercialEggCount>(mFarmTimeZoneHelper, pluginObjInfo.ActivityTick),
                new GeneralClassAProperty(pluginObjInfo.EggCount),
                new GeneralClassBProperty(pluginObjInfo.EggCount),
                new CalculatedSumOfClassAProperty(),
                new CalculatedSumOfClassBProperty(),
                new CalculatedTotalProperty(),
                new ByClassificationProperty(),

                //Base Class Properties - EGG CLS A
                new ClassAXXLProperty(pluginObjInfo.EggCount),
                new ClassAXLProperty(pluginObjInfo.EggCount),
                new ClassALProperty(pluginObjInfo.EggCount),
                new ClassAMProperty(pluginObjInfo.EggCount),
                new ClassASProperty(pluginObjInfo.EggCount),
                new ClassAXSProperty(pluginObjInfo.EggCount),

                //Base Class Properties - EGG CLS B
                new ClassBCrackedProperty(pluginObjInfo.EggCount),
                new DirtEggHeaderProperty(),
                    new ClassBBloodProperty(pluginObjInfo.EggCount),
                    new ClassBFecesProperty(pluginObjInfo.EggCount),
                new EggShellHeaderProperty(),
                    new ClassBStabilityProperty(pluginObjInfo.EggCount),
                    new ClassBPolarCapChangedProperty(pluginObjInfo.EggCount),
                    new ClassBDepositProperty(pluginObjInfo.EggCount),
                new EggShapeHeaderProperty(),
                    new ClassBRoundProperty(pluginObjInfo.EggCount),
                    new ClassBUndulatedProperty(pluginObjInfo.EggCount),
                new EggLocationHeaderProperty(),
                    new ClassBFloorProperty(pluginObjInfo.EggCount),
                    new ClassBSystemProperty(pluginObjInfo.EggCount),

                //Other
                new LocationIdProperty<LayerCommercialEggCount>(pluginObjInfo.LocationId),
                new MoveInIdProperty<LayerCommercialEggCount>(pluginObjInfo.MoveInId),

                //Base Prop
                new ModifiedTimeProperty<LayerCommercialEggCount>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LayerCommercialEggCount>(mFarmTimeZoneHelper),

                new EggCountValueListProperty()
            };
        }

        #endregion Base Class Overrides
    }
}
