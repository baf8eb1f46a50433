/*
 * Exposes a litter-quality record's activity time as an editable date-time property. The generic
 * class reads and writes the object's ActivityTick ticks and builds its metadata from the given
 * tick metadata. The static class holds the shared metadata id.
 */
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities.Properties
{
    public static class ActivityTickProperty
    {
        public static readonly string METADATA_ID = "activitytick";
    }

    public class ActivityTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
        where TObj : class, ILitterQuality
    {
        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        /// <summary>
        /// The helper goes to the base constructor, which runs before this body. Only requiredness
        /// is taken from propMeta.
        /// </summary>
        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = ActivityTickProperty.METADATA_ID,
                Name = ActivityTickProperty.METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = propMeta.Required,
            };
            // The latest allowed time is the farm-zone current time at construction. It does not
            // advance while the instance lives.
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }
    }

}
