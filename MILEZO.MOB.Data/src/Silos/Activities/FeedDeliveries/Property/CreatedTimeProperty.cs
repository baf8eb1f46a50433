/*
 * Exposes a feed delivery's CreatedTime ticks as a date-time property that is read-only and
 * hidden. It reads and writes the model field directly through InternalTicksValue. It sets no
 * required flag and no upper bound of its own.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<SiloFeedDelivery>
    {
        /// <summary>The metadata identifier</summary>
        public static readonly string METADATA_ID = "createdtime";

        /// <inheritdoc />
        protected override long? InternalTicksValue
        {
            get { return Obj.CreatedTime; }
            set { Obj.CreatedTime = value; }
        }

        /// <inheritdoc />
        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created, //Translated text
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }
    }
}
