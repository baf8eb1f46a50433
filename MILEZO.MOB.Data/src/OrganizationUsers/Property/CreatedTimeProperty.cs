/*
 * Exposes the model's CreatedTime, held as a nullable millisecond tick value, as a date-time
 * property. Reading and writing go straight to Obj.CreatedTime, and the base class receives the
 * farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// CreatedTimeProperty class
    /// </summary>
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<OrganizationUser>
    {
        /// <summary>
        /// Property metadata id
        /// </summary>
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// Ticks value (milliseconds)
        /// </summary>
        protected override long? InternalTicksValue { get { return Obj.CreatedTime; } set { Obj.CreatedTime = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="farmTimeZoneHelper"></param>
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // ReadOnly is set and Visible is false, so the value is kept for data handling but
            // neither edited nor shown. Id and Name share the "createdtime" key.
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
