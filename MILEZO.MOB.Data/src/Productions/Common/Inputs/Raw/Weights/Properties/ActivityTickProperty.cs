/*
 * Exposes a weight record's ActivityTick as a time-valued property, built the same way as the
 * water-consumption version but bound to weight records. The static class supplies the id used for
 * both Id and Name, and the generic class reads and writes the record's tick directly.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties
{
    public static class ActivityTickProperty
    {
        #region Constants

        public static readonly string METADATA_ID = "activitytick";

        #endregion
    }
    public class ActivityTickProperty<TObj>: BaseTypeDateTimeObjProperty<TObj> where TObj: class, IWeight
    {
        #region Properties

        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        #endregion

        #region Constructors

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper): base(farmTimeZoneHelper)
        {
            Init();
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta): base(farmTimeZoneHelper)
        {
            Init();
            // This must follow Init, because Init replaces Metadata with a fresh object and would
            // drop a flag set earlier. Here Required comes from the supplied tick metadata.
            Metadata.Required = propMeta.Required;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Category = "time",
                Id = ActivityTickProperty.METADATA_ID,
                Name = ActivityTickProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Time,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_RecordTime,
                ValueType = DataType.Time
            };
        }
        #endregion
    }
}
