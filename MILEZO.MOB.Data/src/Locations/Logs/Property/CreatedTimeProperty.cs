/*
 * Exposes a LocationLog's CreatedTime ticks as a read-only, hidden date-time property with
 * metadata id "createdtime". The getter and setter pass the nullable long straight through, and
 * the farm time zone helper goes to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Logs.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<LocationLog>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.CreatedTime;
            }
            set
            {
                Obj.CreatedTime = value;
            }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
