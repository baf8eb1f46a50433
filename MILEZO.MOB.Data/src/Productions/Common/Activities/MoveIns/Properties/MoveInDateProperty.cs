/*
 * Exposes a move-in's MoveInTick as a date-time property in the batch category, working in the
 * farm's time zone through the helper handed to the base class.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class MoveInDateProperty
    {
        public static readonly string METADATA_ID = "moveindate";
    }

    public class MoveInDateProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        /// <summary>
        /// The move-in stores the moment as a nullable tick count, read and written here without
        /// conversion.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.MoveInTick;
            }
            set
            {
                Obj.MoveInTick = value;
            }
        }
        public MoveInDateProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta)
          : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Category = "batch",
                Id = MoveInDateProperty.METADATA_ID,
                Name = MoveInDateProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Batch,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_MoveInDate,
                Required = propMeta.Required,
                ValueType = DataType.DateTime
            };

            // Sets only an upper bound, the current time in the farm's time zone taken once at
            // construction, so an instance kept open for hours keeps that earlier limit; no lower
            // bound is set.
            TzMax = DateTimeHelper.DateTimeNow(TzInfo);
        }
    }
}
