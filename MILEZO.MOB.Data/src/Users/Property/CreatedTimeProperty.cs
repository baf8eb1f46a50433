/*
 * Exposes a user's creation time as a read-only, hidden date-time property. The farm time-zone
 * helper is passed on to the date-time base.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Users.Property
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<User>
    {
        public static readonly string METADATA_ID = "createdtime";

        /// <summary>
        /// The user keeps this time as a nullable tick count, which is read and written here
        /// directly.
        /// </summary>
        protected override long? InternalTicksValue { get => Obj.CreatedTime; set => Obj.CreatedTime = value; }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper) {
            // ReadOnly and Visible false are set together, unlike the editable user fields.
            Metadata = new ObjMetadata {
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
