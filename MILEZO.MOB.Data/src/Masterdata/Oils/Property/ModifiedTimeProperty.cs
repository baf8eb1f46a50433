/*
 * Exposes an oil's last-modified ticks as a read-only, hidden date-time property. Ticks pass
 * straight through, and the farm time zone helper goes to the base, whose ShowTimeIfToday produces
 * the display.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Oils.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<Oil>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        /// <summary>
        /// No conversion happens here; the base works from these raw ticks.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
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
                Visible = false
            };
        }

        /// <summary>
        /// Overrides the default display so that a time on today's date shows only the time.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
