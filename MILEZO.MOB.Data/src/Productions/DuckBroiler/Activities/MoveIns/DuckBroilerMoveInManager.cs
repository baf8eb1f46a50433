/*
 * Wires duck broiler move-ins into the shared activity manager. The constructor keeps the curve
 * profile and animal supplier managers and sets the plugin, resource and category keys.
 * GetPropertyList reads limits from the duck object info, passes them with those managers and the
 * time zone helper into each property, and then rewrites the shared batch wording.
 * CreateLogFromModel reuses the same ResourceType and Category keys to tag the log it builds from
 * a saved move-in.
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
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.DuckMgmt.Web;
using MILEZO.Shared.Production.MoveIn;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns
{
    /// <summary>
    /// Local manager for duck broiler move-ins, including the property list used for editing.
    /// </summary>
    public class DuckBroilerMoveInManager : BaseActivityModelManager<DuckBroilerMoveIn>
    {
        /// <summary>
        /// Used only when building the property list, where it backs the curve profile choice for
        /// ProductionType.Ducks.
        /// </summary>
        private readonly CurveProfileManager mCurveProfileManager;
        /// <summary>
        /// Used only when building the property list, where it backs the animal supplier choice.
        /// </summary>
        private readonly AnimalSupplierManager mAnimalSupplierManager;

        public DuckBroilerMoveInManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings,
            CurveProfileManager curveProfileManager, AnimalSupplierManager animalSupplierManager, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mCurveProfileManager = curveProfileManager;
            mAnimalSupplierManager = animalSupplierManager;

            // Both plugin keys get the same value, so data and UI resolve to one plugin.
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            // ResourceType becomes ResourceId and Category becomes the integer CategoryType on
            // every log that CreateLogFromModel writes, so changing these keys also changes how
            // logs are tagged.
            ResourceType = "duck/moveins";
            Category = ActivityCategory.DuckBroiler;
        }

        /// <summary>
        /// Builds the editable properties, then relabels the shared ones for duck flocks.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // Uses the duck-specific object info, which adds PlanBatchDays and narrows
            // ReferenceFactor.
            var objInfo = new DuckBroilerMoveInObjectInfoExtensions();

            // Each property takes its limits from objInfo. TargetMoveOutDateProperty gets
            // PlanBatchDays.Max cast to int, so 999M becomes 999 and keeps both fields on the same
            // upper bound.
            var props = new List<IObjProperty>()
            {
                new IdProperty<DuckBroilerMoveIn>(),

                new LocationIdProperty<DuckBroilerMoveIn>(objInfo.LocationId),
                new NameProperty<DuckBroilerMoveIn>(objInfo.Name),

                new MoveInDateProperty<DuckBroilerMoveIn>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new TargetMoveOutDateProperty<DuckBroilerMoveIn>(mFarmTimeZoneHelper, objInfo.TargetMoveOutTick, (int)objInfo.PlanBatchDays.Max),
                new PlanBatchDaysProperty<DuckBroilerMoveIn>(objInfo.PlanBatchDays),
                new NumberOfAnimalsProperty<DuckBroilerMoveIn>(objInfo.NumberOfAnimals),
                new GenderProperty<DuckBroilerMoveIn>(objInfo.Gender),

                new CurveProfileProperty<DuckBroilerMoveIn>(mCurveProfileManager, objInfo.CurveProfileId, ProductionType.Ducks),
                new ReferenceFactorProperty<DuckBroilerMoveIn>(objInfo.ReferenceFactor),

                new MoveInAgeProperty<DuckBroilerMoveIn>(objInfo.MoveInAge),
                new MoveInWeightProperty<DuckBroilerMoveIn>(mAppSettings, objInfo.MoveInWeight),
                new AnimalSupplierProperty<DuckBroilerMoveIn>(mAnimalSupplierManager, objInfo.AnimalSupplierId),

                new DeliveryNoteNoProperty<DuckBroilerMoveIn>(objInfo.DeliveryNoteNo),
                new ParentBatchNumberProperty<DuckBroilerMoveIn>(objInfo.ParentBatchNumber),
                new ParentBatchAgeProperty<DuckBroilerMoveIn>(objInfo.ParentAge),

                new CreatedTimeProperty<DuckBroilerMoveIn>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<DuckBroilerMoveIn>(mFarmTimeZoneHelper)
            };
            // Shared metadata uses batch wording; these steps swap in flock wording for the
            // category and three display names.
            foreach (var p in props)
            {
                // This is a string equality check on the category, so properties whose category is
                // not the batch category keep it unchanged.
                if (p.Metadata.DisplayCategory == ProductionsPropertyStrings.MoveInPropertyCategory_Batch)
                {
                    // Only the category is replaced here. The property's display name stays as it
                    // is unless one of the id checks below also matches.
                    p.Metadata.DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Flock;
                }

                // Each property runs through all four checks, so one property can get both a new
                // category and a new display name. The checks compare against the non-generic
                // METADATA_ID constants.
                if (p.Metadata.Id == PlanBatchDaysProperty.METADATA_ID)
                {
                    p.Metadata.DisplayName = ProductionsPropertyStrings.MoveInPropertyName_PlanFlockDays;
                }
                // These three renames target only these three metadata ids. Any other property
                // that uses batch wording in its name keeps it.
                if (p.Metadata.Id == ParentBatchNumberProperty.METADATA_ID)
                {
                    p.Metadata.DisplayName = ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalFlockNumber;
                }
                if (p.Metadata.Id == ParentBatchAgeProperty.METADATA_ID)
                {
                    p.Metadata.DisplayName = ProductionsPropertyStrings.MoveInPropertyName_ParentAnimalFlockAge;
                }
            }

            // The relabelling changes the metadata objects held by the returned properties. No
            // copy of those objects is made here.
            return props;
        }

        /// <summary>
        /// Writes one log entry per move-in; its tick is MoveInTick.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(DuckBroilerMoveIn model)
        {
            // The list form matches the base signature, but this override always returns exactly
            // one entry.
            var logs = new List<ActivityLog>();

            // RelatedId links the log to the move-in's location. Extra holds the animal count
            // formatted with the invariant culture, so 12000 is written as "12000" on every device
            // regardless of its locale.
            var activityLog = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.MoveInTick,
                Extra = model.NumberOfAnimals.Value.ToString(CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };
            logs.Add(activityLog);

            // The caller receives a one-element list.
            return logs;
        }
    }

    /// <summary>
    /// Duck-specific limits that override or extend the shared move-in object info.
    /// </summary>
    public class DuckBroilerMoveInObjectInfoExtensions : DuckMoveInObjectInfo
    {
        /// <summary>
        /// PlanBatchDays ranges from 0 to 999 days.
        /// </summary>
        public virtual NumericPropMetadata PlanBatchDays => new NumericPropMetadata(false, 0M, 999M);

        /// <summary>
        /// ReferenceFactor is limited to the range -0.5 to 0.5.
        /// </summary>
        public override NumericPropMetadata ReferenceFactor => new NumericPropMetadata(true, -0.5M, 0.5M);
    }
}
