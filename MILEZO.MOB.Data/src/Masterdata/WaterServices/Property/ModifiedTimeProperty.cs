/*
 * Presents a water service's last-modified time, stored as nullable ticks, as a hidden, read-only
 * date-time property. Its display goes through the base's today-aware formatting.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        protected override long? InternalTicksValue
        {
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false,
            };
        }

        /// <summary>
        /// Uses the inherited ShowTimeIfToday for display. CreatedTimeProperty keeps the default
        /// display instead.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
