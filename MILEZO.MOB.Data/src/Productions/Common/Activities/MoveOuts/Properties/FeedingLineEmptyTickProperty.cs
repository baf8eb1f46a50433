/*
 * Exposes a move-out's FeedingLineEmptyTick, a nullable tick count, as a date-time property using
 * the farm's time zone helper given to the base class.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class FeedingLineEmptyTickProperty
    {
        public static readonly string METADATA_ID = "feedinglineemptytick";
    }

    public class FeedingLineEmptyTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.FeedingLineEmptyTick;
            }
            set
            {
                Obj.FeedingLineEmptyTick = value;
            }
        }

        /// <summary>
        /// Replaces Metadata wholesale with no category, and sets no TzMin or TzMax, so unlike the
        /// move-out date this moment carries no bounds of its own.
        /// </summary>
        public FeedingLineEmptyTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta)
          : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = FeedingLineEmptyTickProperty.METADATA_ID,
                Name = FeedingLineEmptyTickProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_FeedingLineEmptyTick,
                ValueType = DataType.DateTime,
                Required = propMeta.Required
            };
        }
    }
}
