/*
 * Exposes the animal catcher's creation time, stored as ticks in CreatedTime, as a date-time
 * property that is read-only and hidden.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// The value is a nullable long, so a record without a creation time reads as null. The
        /// farm time-zone helper is passed unchanged to the base constructor.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = Data.Property.DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
