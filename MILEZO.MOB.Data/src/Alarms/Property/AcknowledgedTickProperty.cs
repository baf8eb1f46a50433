/*
 * Shows an alarm's AcknowledgedTick as a read-only date and time, reading and writing the tick
 * value on the alarm behind it. The DateTime base class, given the farm time zone helper, handles
 * the conversion.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Alarms.Property {
    public class AcknowledgedTickProperty : BaseTypeDateTimeObjProperty<AlarmInfo> {
        public static readonly string METADATA_ID = "acknowledgedtick";

        protected override long? InternalTicksValue {
            get {
                return Obj.AcknowledgedTick;
            }
            set {
                Obj.AcknowledgedTick = value;
            }
        }

        public AcknowledgedTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper) {
            // The same id string is used as both Id and Name, and ReadOnly marks the value as one
            // that can't be edited.
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = AlarmPropertyStrings.AlarmPropertyName_AcknowledgedTick,
                ValueType = DataType.DateTime,
                ReadOnly = true,
            };
        }
    }
}
