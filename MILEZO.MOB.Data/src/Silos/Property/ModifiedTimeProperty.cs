/*
 * Exposes a silo's ModifiedTime ticks as a hidden, read-only date-time property and replaces the
 * default display with the base class's ShowTimeIfToday formatting.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Silo>
    {
        protected override long? InternalTicksValue
        {
            get => Obj.ModifiedTime;
            set => Obj.ModifiedTime = value;
        }

        public static readonly string METADATA_ID = "modifiedtime";

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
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
        /// Overrides the inherited display so the text comes from ShowTimeIfToday instead; the silo
        /// CreatedTimeProperty keeps the default display.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
