/*
 * Exposes an organization's last-modified time as a hidden, read-only date-time property over the
 * nullable long in Organization.ModifiedTime, using the farm time-zone helper through the base
 * class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Organizations.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Organization>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        #region Overrides of BaseTypeStringObjProperty<Organization>

        protected override long? InternalTicksValue { get { return Obj.ModifiedTime; } set { Obj.ModifiedTime = value; } }

        #endregion

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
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
        /// Replaces the inherited display text with the result of the base helper ShowTimeIfToday;
        /// CreatedTimeProperty keeps the inherited GetDisplay.
        /// </summary>
        public override string GetDisplay() 
        {
            return ShowTimeIfToday();
        }
    }
}
