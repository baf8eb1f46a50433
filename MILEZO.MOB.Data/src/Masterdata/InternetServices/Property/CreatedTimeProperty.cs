/*
 * Exposes the record's CreatedTime, stored as nullable ticks, as a hidden, read-only date-time
 * property; the base class receives FarmTimeZoneHelper for converting times.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<InternetService>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// Reads and writes the raw nullable tick value; a null passes through unchanged.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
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
