/*
 * Exposes a power service's last-update timestamp as a read-only, hidden date-time property stored
 * as a nullable tick count. The farm time-zone helper is handed to the base class, and display
 * goes through ShowTimeIfToday.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.PowerServices.Property
{
    /// <summary>
    /// <para>Property for the last update time [PowerService.ModifiedTime].</para>
    /// <para>Time is in UTC, i.e. convert to [FarmSettingsProperty.Timezone] for local time.</para>
    /// </summary>
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<PowerService>
    {
        public static readonly string METADATA_ID = "modifiedtime";

        #region ObjProperty
        /// <summary>
        /// long? here is the same type as Int64? in the pesticide variant. Reads and writes
        /// ModifiedTime directly, so an unset time yields null.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }
        #endregion

        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            // Id and Name both use METADATA_ID, and the property is flagged read-only and hidden.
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
        /// Overrides the default display with the base helper ShowTimeIfToday.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
