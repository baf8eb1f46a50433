/*
 * Describes broiler move-in activities to the rest of the app: plugin and resource identity, the
 * editable property set, and the activity log entry made for each move-in. The curve profile and
 * animal supplier managers it receives are passed into the property descriptors that need them.
 * GetPropertyList reads limits from ChickenBroilerMoveInObjectInfoExtensions, a broiler subclass
 * of the shared move-in metadata with its own plan-days and reference-factor ranges.
 * CreateLogFromModel produces one log per move-in and records the animal count as extra text.
 */
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production;
using MILEZO.Shared.Production.MoveIn;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns
{
    /// <summary>
    /// Control the batching behavior and manage the local DB CRUD operations for the move-in
    /// </summary>
    public class ChickenBroilerMoveInManager : BaseActivityModelManager<ChickenBroilerMoveIn>
    {
        /// <summary>
        /// Passed to CurveProfileProperty, which also receives ProductionType.ChickenBroiler.
        /// </summary>
        private readonly CurveProfileManager mCurveProfileManager;
        /// <summary>
        /// Passed to AnimalSupplierProperty along with the supplier id metadata.
        /// </summary>
        private readonly AnimalSupplierManager mAnimalSupplierManager;

        public ChickenBroilerMoveInManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            CurveProfileManager curveProfileManager,
            AnimalSupplierManager animalSupplierManager,
            FarmTimeZoneHelper farmTimeZoneHelper
            )
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mCurveProfileManager = curveProfileManager;
            mAnimalSupplierManager = animalSupplierManager;

            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Must match the resource key in ChickenBroilerMoveInApiManager, since both refer to
            // the same server resource.
            ResourceType = "broiler/moveins";
            Category = ActivityCategory.ChickenBroiler;
        }

        /// <summary>
        /// Builds the descriptors fresh on each call. The target move-out date property receives
        /// PlanBatchDays.Max cast to int, which is 999 from the subclass below, so the two
        /// properties share one limit. Date and time properties get the farm time zone helper, and
        /// move-in weight gets the app settings.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new ChickenBroilerMoveInObjectInfoExtensions();

            return new List<IObjProperty>
            {
                 new IdProperty<ChickenBroilerMoveIn>(),
                new LocationIdProperty<ChickenBroilerMoveIn>(objInfo.LocationId),
                new NameProperty<ChickenBroilerMoveIn>(objInfo.Name),
                new MoveInDateProperty<ChickenBroilerMoveIn>(mFarmTimeZoneHelper,objInfo.ActivityTick),
                new TargetMoveOutDateProperty<ChickenBroilerMoveIn>(mFarmTimeZoneHelper,objInfo.TargetMoveOutTick,(int)objInfo.PlanBatchDays.Max),
                new PlanBatchDaysProperty<ChickenBroilerMoveIn>(objInfo.PlanBatchDays),
                new NumberOfAnimalsProperty<ChickenBroilerMoveIn>(objInfo.NumberOfAnimals),
                new GenderProperty<ChickenBroilerMoveIn>(objInfo.Gender),

                new CurveProfileProperty<ChickenBroilerMoveIn>(mCurveProfileManager, objInfo.CurveProfileId,ProductionType.ChickenBroiler),

                new ReferenceFactorProperty<ChickenBroilerMoveIn>(objInfo.ReferenceFactor),
                new MoveInAgeProperty<ChickenBroilerMoveIn>(objInfo.MoveInAge),
                new MoveInWeightProperty<ChickenBroilerMoveIn>(mAppSettings,objInfo.MoveInWeight),

                new AnimalSupplierProperty<ChickenBroilerMoveIn>(mAnimalSupplierManager,objInfo.AnimalSupplierId),
                new DeliveryNoteNoProperty<ChickenBroilerMoveIn>(objInfo.DeliveryNoteNo),
                new ParentBatchNumberProperty<ChickenBroilerMoveIn>(objInfo.ParentBatchNumber),
                new ParentBatchAgeProperty<ChickenBroilerMoveIn>(objInfo.ParentAge),

                new CreatedTimeProperty<ChickenBroilerMoveIn>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<ChickenBroilerMoveIn>(mFarmTimeZoneHelper)
            };
        }

        // override the function to create the activity log
        public override List<ActivityLog> CreateLogFromModel(ChickenBroilerMoveIn model)
        {
            // Returns one log entry tied to the location, with MoveInTick as the activity time.
            var logs = new List<ActivityLog>();

            var log = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.MoveInTick,
                Extra = model.NumberOfAnimals.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                FarmId = model.FarmId
            };

            logs.Add(log);

            return logs;
        }
    }

    /// <summary>
    /// Broiler-specific move-in metadata: adds PlanBatchDays with limits 0 and 999 and overrides
    /// ReferenceFactor with limits -0.5 and 0.5. Each property read creates a new metadata object.
    /// </summary>
    public class ChickenBroilerMoveInObjectInfoExtensions : MoveInObjectInfo
    {
        public virtual NumericPropMetadata PlanBatchDays => new NumericPropMetadata(false, 0, 999);

        public override NumericPropMetadata ReferenceFactor => new NumericPropMetadata(true, -0.5M, 0.5M);
    }
}
