/*
 * Exposes a feed delivery's ModifiedTime ticks as a hidden date-time property labelled as last
 * updated. Unlike the created-time property it is not marked read-only. It reads and writes the
 * model field directly through InternalTicksValue. GetDisplay replaces the default text with the
 * base's ShowTimeIfToday result.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class ModifiedTimeProperty : BaseTypeDateTimeObjProperty<SiloFeedDelivery>
    {
        /// <summary>The metadata identifier</summary>
        public static readonly string METADATA_ID = "modifiedtime";

        /// <inheritdoc />
        protected override long? InternalTicksValue
        {
            get { return Obj.ModifiedTime; }
            set { Obj.ModifiedTime = value; }
        }

        /// <inheritdoc />
        public ModifiedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated, //Translated text
                ValueType = DataType.DateTime,
                Visible = false
            };
        }

        /// <inheritdoc />
        public override string GetDisplay()
        {
            return ShowTimeIfToday();
        }
    }
}
