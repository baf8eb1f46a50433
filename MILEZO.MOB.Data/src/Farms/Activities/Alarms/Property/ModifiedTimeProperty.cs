/*
 * Exposes FarmAlarm.ModifiedTime as a hidden, read-only date-time property labelled as last
 * updated, and overrides its display text.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Farms.Activities.Alarms.Property
{
    public class ModifiedTimeProperty: BaseTypeDateTimeObjProperty<FarmAlarm>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // No required flag is set; the value is read-only metadata.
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
        /// Display text comes from the base class's ShowTimeIfToday helper instead of the default
        /// formatting; the stored ticks are unchanged.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
