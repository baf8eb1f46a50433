/*
 * Exposes an oil supplier's last-modified time, stored as nullable ticks, as a read-only, hidden
 * date-time property whose base class receives the farm time-zone helper.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// Ticks pass through unchanged; a null ModifiedTime means no time is recorded.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.ModifiedTime;
            }

            set
            {
                Obj.ModifiedTime = value;
            }
        }

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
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
        /// Replaces the base display with ShowTimeIfToday from the date-time base class; the
        /// created-time property keeps the default display.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
