/*
 * Exposes FarmHardwareIssue.CreatedTime as a hidden, read-only date-time property with no display
 * name or required flag, so it carries the creation ticks without being edited.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues.Property
{
    public class CreatedTimeProperty: BaseTypeDateTimeObjProperty<FarmHardwareIssue>
    {
        public static readonly string METADATA_ID = "createdtime";
        /// <summary>
        /// Reads and writes the raw ticks on the bound object.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.CreatedTime;
            set => Obj.CreatedTime = value;
        }

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
