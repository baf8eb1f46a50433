/*
 * Shows an alarm's ActivatedTick as a read-only date and time, in the same way as the acknowledged
 * tick property. It relies on the same DateTime base class and farm time zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Alarms.Property {
    public class ActivatedTickProperty : BaseTypeDateTimeObjProperty<AlarmInfo> {
        public static readonly string METADATA_ID = "activatedtick";

        protected override long? InternalTicksValue {
            get {
                return Obj.ActivatedTick;
            }
            set {
                Obj.ActivatedTick = value;
            }
        }

        public ActivatedTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper) {
            // Same metadata layout as the other tick properties; only the id and the display
            // string differ.
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = AlarmPropertyStrings.AlarmPropertyName_ActivatedTick,
                ValueType = DataType.DateTime,
                ReadOnly = true,
            };
        }
    }
}
