/*
 * Defines the local rules for layer commercial move-ins: which properties a record exposes for
 * editing and which activity log entry it produces. The constructor fixes the plugin types,
 * resource type and category. CreateLogFromModel copies the resource type and category into each
 * log. GetPropertyList builds property objects from layer-specific metadata, hands the curve
 * profile and supplier managers to the properties that need them, and then rewrites batch wording
 * to flock wording in place.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns
{
    /// <summary>
    /// Holds the local data rules for move-ins. It lists the editable fields with flock wording and
    /// writes the activity log entry for each record.
    /// </summary>
    public class LayerCommercialMoveInManager : BaseActivityModelManager<LayerCommercialMoveIn>
    {
        /// <summary>
        /// Given only to the curve profile property, along with the layer commercial production
        /// type.
        /// </summary>
        private readonly CurveProfileManager mCurveProfileManager;
        /// <summary>
        /// Given only to the animal supplier property.
        /// </summary>
        private readonly AnimalSupplierManager mAnimalSupplierManager;

        public LayerCommercialMoveInManager(ISyncService dataSyncService, IDatabaseService dbService,
            ApplicationSettings appSettings, CurveProfileManager curveProfileManager,
            AnimalSupplierManager animalSupplierManager, FarmTimeZoneHelper farmTimeZoneHelper) :
            base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mCurveProfileManager = curveProfileManager;
            mAnimalSupplierManager = animalSupplierManager;
            // The plugin type and the UI plugin type are set to the same value.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Same string as the resource id in the move-in api manager, and copied into every
            // log's ResourceId.
            ResourceType = "layercommercial/moveins";
            // Stored as an enum but written to each log as its int value.
            Category = ActivityCategory.LayerCommercial;
        }

        /// <summary>
        /// Builds the field list from the layer-specific metadata, so the plan-days limit and the
        /// reference factor range come from the subclass.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // A new metadata object is made on every call, and each property reads its limits from
            // it.
            var objInfo = new LayerCommercialMoveInObjectInfoExtensions();
            // The target move-out date gets the plan-days maximum cast to int, so a fractional
            // maximum is truncated, for example 180.5 becomes 180.
            var list = new List<IObjProperty>
            {
                new IdProperty<LayerCommercialMoveIn>(),
                new LocationIdProperty<LayerCommercialMoveIn>(objInfo.LocationId),
                new NameProperty<LayerCommercialMoveIn>(objInfo.Name),
                new MoveInDateProperty<LayerCommercialMoveIn>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new TargetMoveOutDateProperty<LayerCommercialMoveIn>(mFarmTimeZoneHelper, objInfo.TargetMoveOutTick,
                    (int)objInfo.PlanBatchDays.Max),
                new PlanBatchDaysProperty<LayerCommercialMoveIn>(objInfo.PlanBatchDays),
                new NumberOfAnimalsProperty<LayerCommercialMoveIn>(objInfo.NumberOfAnimals),
                new GenderProperty<LayerCommercialMoveIn>(objInfo.Gender),
                new CurveProfileProperty<LayerCommercialMoveIn>(mCurveProfileManager, objInfo.CurveProfileId,
                    ProductionType.LayerCommercial),
                new ReferenceFactorProperty<LayerCommercialMoveIn>(objInfo.ReferenceFactor),
                new MoveInAgeProperty<LayerCommercialMoveIn>(objInfo.MoveInAge),
                new MoveInWeightProperty<LayerCommercialMoveIn>(mAppSettings, objInfo.MoveInWeight),
                new AnimalSupplierProperty<LayerCommercialMoveIn>(mAnimalSupplierManager, objInfo.AnimalSupplierId),
                new DeliveryNoteNoProperty<LayerCommercialMoveIn>(objInfo.DeliveryNoteNo),
                new ParentBatchNumberProperty<LayerCommercialMoveIn>(objInfo.ParentBatchNumber),
                new ParentBatchAgeProperty<LayerCommercialMoveIn>(objInfo.ParentAge),
                new CreatedTimeProperty<LayerCommercialMoveIn>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LayerCommercialMoveIn>(mFarmTimeZoneHelper),
            };

            // The shared move-in properties use "batch" wording. This loop relabels the category
            // and three field names for flocks. It changes only the display metadata, not the ids.
            foreach (var objectProperty in list)
            {
                // Any property in the batch category moves to the flock category, whatever its id.
                if (objectProperty.Metadata.DisplayCategory ==
                    ProductionsPropertyStrings.MoveInPropertyCategory_Batch)
                {
                    objectProperty.Metadata.DisplayCategory =
                        ProductionsPropertyStrings.MoveInPropertyCategory_Flock;
                }

                // The id checks are separate ifs and not else-ifs, so one property can get both
                // the flock category and a new name.
                if (objectProperty.Metadata.Id ==
                    PlanBatchDaysProperty.METADATA_ID)
                {
                    objectProperty.Metadata.DisplayName =
                        ProductionsPropertyStrings.MoveInPropertyName_PlanFlockDays;
                }

                // The parent batch number and parent batch age fields are matched by their
                // metadata id, not by their display text.
                if (objectProperty.Metadata.Id ==
                    ParentBatchNumberProperty.METADATA_ID)
                {
                    objectProperty.Metadata.DisplayName =
                        ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalFlockNumber;
                }

                if (objectProperty.Metadata.Id ==
                    ParentBatchAgeProperty.METADATA_ID)
                {
                    objectProperty.Metadata.DisplayName =
                        ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalFlockAge;
                }
            }

            // The caller receives the same property objects the loop just edited.
            return list;
        }

        /// <summary>
        /// Produces exactly one log entry per move-in, linked to the record's location.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(LayerCommercialMoveIn model)
        {
            // A list is returned even though it always holds one entry, to match the base
            // signature.
            var list = new List<ActivityLog>();
            // The log time is the move-in tick, not the created or modified time. Extra holds the
            // animal count as invariant-culture text, so 12000 is written as "12000" on every
            // device locale. RelatedId is the location, so the log is tied to the house and not
            // only to the move-in record.
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.MoveInTick,
                Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };
            list.Add(log);
            return list;
        }
    }
}
