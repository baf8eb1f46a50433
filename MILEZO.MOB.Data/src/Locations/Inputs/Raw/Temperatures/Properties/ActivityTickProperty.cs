/*
 * Exposes a temperature record's ActivityTick as an editable time property, with metadata that
 * places it in the time category and takes its required flag from the shared temperature object
 * info.
 */
using System;

using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Location;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<LocationTemperature>
    {
        public static readonly string METADATA_ID = "activitytick";

        //
        // --- PROPERTIES ------------------------------------------
        //

        protected override long? InternalTicksValue
        {
            // The base date-time property reads and writes the record through this tick value, and
            // a null value passes through unchanged.
            get { return this.Obj.ActivityTick; }
            set { this.Obj.ActivityTick = value; }
        }

        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Only the Required flag comes from the object info; the farm time-zone helper is
            // given to the base class.
            var metdata = new TemperatureObjectInfo();
            this.Metadata = new ObjMetadata()
            {
                Category = "time",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Time,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_RecordTime,
                ValueType = DataType.Time,
                Required = metdata.ActivityTick.Required,
            };
        }
    }
}
