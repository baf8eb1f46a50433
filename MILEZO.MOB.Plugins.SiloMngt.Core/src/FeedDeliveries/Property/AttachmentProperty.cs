/*
 * Shows a feed delivery's attachment count as a node property. Both the subtitle and the value are
 * rebuilt on every read from the number of tracked attachment objects plus the unit symbol, and
 * writes to either are ignored.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedDeliveries.Property
{
    public class AttachmentProperty : BaseTypeNodeObjProperty<FeedDeliveryData>
    {
        public static readonly string METADATA_ID = "attachment";

        public override string SubTitle  // this becomes the property display value
        {
            get
            {
                return GetAttachmentCountDisplay();
            }
            set
            {
                // empty on purpose
            }
        }

        public override string Value
        {
            get
            {
                return SubTitle;
            }
            set
            {
                // empty on purpose
            }
        }

        public AttachmentProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                
                DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_Attachment,
                
                Unit = new AttachmentCountUnit(),

                ValueType = DataType.Node
            };
        }

        /// <summary>
        /// Formats the count with zero decimals and appends the unit symbol after a space, so three
        /// tracked objects give "3" followed by the symbol. Obj must already be set.
        /// </summary>
        private string GetAttachmentCountDisplay()
        {
            var str = DisplayDataHelper.GetNumberDisplayValue(Obj.AttachmentTracking.Objects.Count, 0);
            str = $"{str} {Metadata.Unit.Symbol}";
            return str;
        }
    }
}
