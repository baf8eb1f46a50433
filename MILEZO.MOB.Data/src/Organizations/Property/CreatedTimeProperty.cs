/*
 * Exposes an organization's creation time as a hidden, read-only date-time property. Its raw value
 * is the nullable long in Organization.CreatedTime, handled by the date-time base class together
 * with the farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "createdtime";

        #region Overrides of BaseTypeStringObjProperty<Organization>

        /// <summary>
        /// A null CreatedTime passes through as null in both directions.
        /// </summary>
        protected override long? InternalTicksValue { get { return Obj.CreatedTime; } set { Obj.CreatedTime = value; } }

        #endregion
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
