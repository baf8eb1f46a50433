/*
 * Shows a maintenance record's attachment count as a read-only display property. The text is the
 * formatted count, a space, and the symbol of the attachment-count unit.
 */
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.Maintenances;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Activity.Maintenances.Property
{
    public class AttachmentProperty : BaseTypeNodeObjProperty<SiloMaintenanceData>
    {
        public static readonly string METADATA_ID = "attachment";

        /// <summary>
        /// Computed on every read and setters discard their value, so SubTitle and Value always
        /// show the live attachment list of Obj.
        /// </summary>
        public override string SubTitle { get => GetAttachmentCountDisplay(); set { } }

        public override string Value { get => SubTitle; set { } }

        public AttachmentProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.MaintenancePropertyName_Attachment,
                Unit = new AttachmentCountUnit(),
                ValueType = DataType.Node,
            };
        }

        private string GetAttachmentCountDisplay()
        {
            // Throws if Obj or its AttachmentTracking is null; three tracked attachments give the
            // formatted number 3, then a space and the unit symbol.
            var value = DisplayDataHelper.GetNumberDisplayValue(Obj.AttachmentTracking.Objects.Count);
            value = $"{value} {Metadata.Unit.Symbol}";
            return value;
        }
    }
}
