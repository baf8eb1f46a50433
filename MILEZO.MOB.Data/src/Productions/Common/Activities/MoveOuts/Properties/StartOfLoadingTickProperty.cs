/*
 * Exposes a move-out's start-of-loading tick as a date-time property, reading and writing
 * StartOfLoadingTick through InternalTicksValue and describing it with metadata keyed by a shared
 * static id.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties
{
    public static class StartOfLoadingTickProperty
    {
        /// <summary>
        /// The id serves as both Id and Name in the metadata, so changing it changes both.
        /// </summary>
        public static readonly string METADATA_ID = "startofloadingtick";
    }

    /// <summary>
    /// Time loading began, kept as ticks on the move-out.
    /// </summary>
    public class StartOfLoadingTickProperty<TObj> : BaseTypeDateTimeObjProperty<TObj>
      where TObj : class, IMoveOut
    {
        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.StartOfLoadingTick;
            }
            set
            {
                Obj.StartOfLoadingTick = value;
            }
        }

        /// <summary>
        /// Only Required comes from propMeta; unlike the move-out date, the constructor sets no
        /// TzMin or TzMax, leaving them as the base class has them.
        /// </summary>
        public StartOfLoadingTickProperty(FarmTimeZoneHelper farmTimeZoneHelper, TickPropMetadata propMeta) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = StartOfLoadingTickProperty.METADATA_ID,
                Name = StartOfLoadingTickProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.MoveOutPropertyName_StartOfLoadingTick,
                ValueType = DataType.DateTime,
                Required = propMeta.Required
            };
        }
    }
}
