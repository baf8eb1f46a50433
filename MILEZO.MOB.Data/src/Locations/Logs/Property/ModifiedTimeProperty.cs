/*
 * Exposes a LocationLog's ModifiedTime ticks as a read-only, hidden date-time property with
 * metadata id "modifiedtime". The raw nullable tick value passes straight through, and the farm
 * time zone helper goes to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Logs.Property
{
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<LocationLog>
    {
        public static readonly string METADATA_ID = "modifiedtime";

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
                Visible = false
            };
        }

        /// <summary>
        /// Among the log properties, only this one overrides GetDisplay; the created-time and
        /// activity-tick properties keep the base display.
        /// </summary>
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
