/*
 * Shows a log entry's RelatedId string as a hidden Guid property. The value is parsed when read
 * and formatted back to text when written.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Logs.Property
{
    public class RelatedIdProperty : BaseTypeGuidObjProperty<FarmFullLog>
    {
        public static readonly string METADATA_ID = "relatedid";

        protected override Guid? InternalValue
        {
            // Guid.Parse throws when RelatedId is null or malformed, so reading this property
            // needs a stored Guid string.
            get { return Guid.Parse(Obj.RelatedId); }
            // A null assignment becomes Guid.Empty's text, never a null string.
            set { Obj.RelatedId = (value.HasValue ? value.Value : Guid.Empty).ToString(); }
        }

        public RelatedIdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ActivityLogMngtPropertyStrings.ActivityLogPropertyName_RelatedId,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
