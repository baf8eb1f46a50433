/*
 * Exposes a user's last-modified time as a read-only, hidden date-time property. Its display comes
 * from the base ShowTimeIfToday helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Users.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<User>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// The modified time is kept on the user as a nullable tick count.
        /// </summary>
        protected override long? InternalTicksValue { get => Obj.ModifiedTime; set => Obj.ModifiedTime = value; }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper) {
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
        public override string GetDisplay() {
            // Display goes through the base ShowTimeIfToday helper rather than the default
            // date-time display.
            return ShowTimeIfToday();
        }
    }
}
