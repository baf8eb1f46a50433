using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Location;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{
    /// <summary>
    /// <see cref="BaseTypeDateTimeObjProperty{TObj}"/>
    /// <para>
    /// This property indicates the time of the <c>LocationCleaning</c> activity.
    /// </para>
    /// <para>
    /// The time must be placed max today in the timezone of the selected farm.
    /// </para>
    /// </summary>
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<LocationCleaning>
    {
        /// <summary>
        /// <see cref="BaseTypeDateTimeObjProperty{TObj}.InternalTicksValue"/>
        /// </summary>
        protected override long? InternalTicksValue
        {
            // The stored value is a tick count, not a DateTime, so the base class converts between
            // ticks and the farm's time zone.
            get => Obj.ActivityTick;
            set => Obj.ActivityTick = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "activitytick";

        /// <summary>
        /// Constructor of <c>ActivityTickProperty</c>.
        /// </summary>
        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            // Required comes from the shared object info, so client validation follows the same
            // definition used elsewhere.
            var objectInfo = new LocationCleaningObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = objectInfo.ActivityTick.Required
            };

            // TzMax is fixed when the property is built, so a property kept past midnight still
            // caps at the previous day.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
