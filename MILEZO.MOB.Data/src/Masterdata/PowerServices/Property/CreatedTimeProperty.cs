/*
 * Exposes PowerService.CreatedTime, stored as nullable ticks, as a date-time property. It is
 * read-only and hidden, so it shows up in property lists but is not edited.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
	public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<PowerService>
    {
        public static readonly string METADATA_ID = "createdtime";

        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        /// <summary>
        /// The time-zone helper is passed to the base, which uses it when it turns the stored ticks
        /// into date-time values.
        /// </summary>
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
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
