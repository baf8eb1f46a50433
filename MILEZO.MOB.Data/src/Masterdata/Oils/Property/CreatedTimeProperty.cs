/*
 * Exposes an oil's creation time, stored as nullable ticks, as a read-only, hidden date-time
 * property; the farm time-zone helper is passed to the base class.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Oils.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Oil>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// Ticks pass through unchanged in both directions; a null CreatedTime means no creation
        /// time is recorded.
        /// </summary>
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
                Visible = false,
            };
        }
    }
}
