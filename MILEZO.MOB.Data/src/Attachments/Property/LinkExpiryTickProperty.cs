/*
 * Wraps an attachment's LinkExpiryTicks as a read-only date-time property with id
 * "linkexpirytick". Unlike the created and modified time properties, it is visible.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class LinkExpiryTickProperty : BaseTypeDateTimeObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "linkexpirytick";

        #region Constructors
        public LinkExpiryTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_LastUpdated,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = true,
            };
        }
        #endregion

        /// <summary>
        /// Raw ticks move straight to and from LinkExpiryTicks. The base class handles conversion
        /// for display.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.LinkExpiryTicks;
            set => Obj.LinkExpiryTicks = value;
        }
    }
}
