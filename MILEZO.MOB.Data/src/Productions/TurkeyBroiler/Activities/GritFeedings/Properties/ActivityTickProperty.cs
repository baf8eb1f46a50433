/*
 * Exposes a grit feeding's ActivityTick as an editable date-time property. The getter and setter
 * read and write the wrapped object's tick directly. The constructor builds metadata from the
 * passed required flag and caps allowed values at the farm time zone's current time, taken once
 * when the property is constructed.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<TurkeyBroilerGritFeeding>
    {
        public static readonly string METADATA_ID = "activitytick";

        /// <summary>
        /// Raw tick storage for the property; a null tick means no date is set and is passed
        /// through to the model unchanged.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.ActivityTick;
            }

            set
            {
                Obj.ActivityTick = value;
            }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = propMeta.Required,
            };

            // activity tick shall not be set in future
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }
    }
}
