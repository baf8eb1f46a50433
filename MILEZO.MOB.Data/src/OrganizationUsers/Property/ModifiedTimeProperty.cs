/*
 * Exposes the model's ModifiedTime, held as a nullable millisecond tick value, as a read-only
 * hidden date-time property. Unlike CreatedTimeProperty, it overrides the display text.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.OrganizationUsers.Property
{
    /// <summary>
    /// ModifiedTimeProperty class
    /// </summary>
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<OrganizationUser>
    {
        /// <summary>
        /// Property metadata id
        /// </summary>
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// Ticks value (milliseconds)
        /// </summary>
        protected override long? InternalTicksValue { get { return Obj.ModifiedTime; } set { Obj.ModifiedTime = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="farmTimeZoneHelper"></param>
        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // ReadOnly is set and Visible is false, matching CreatedTimeProperty. Its display name
            // comes from the LastUpdated resource rather than a Modified one.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        /// <summary>
        /// Get display
        /// </summary>
        /// <returns></returns>
        public override string GetDisplay()
        {
            // Replaces the base display with the base class's ShowTimeIfToday helper;
            // CreatedTimeProperty keeps the default display.
            return ShowTimeIfToday();
        }
    }
}
