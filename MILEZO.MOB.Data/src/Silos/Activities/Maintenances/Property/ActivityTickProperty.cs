/*
 * Date property for a maintenance entry, exposing its ActivityTick as a time-zone-aware DateTime
 * with a required flag taken from SiloMaintenanceObjectInfo.
 */
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Maintenances.Property
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<SiloMaintenance>
    {
        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var info = new SiloMaintenanceObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = info.ActivityTick.Required
            };

            // Computed once here, so this upper limit stays at the end of the day, in TzInfo, on
            // which the property was constructed.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }

        public static readonly string METADATA_ID = "activitytick";

        /// <summary>
        /// Reads and writes the stored ticks directly on the model.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }
    }
}
