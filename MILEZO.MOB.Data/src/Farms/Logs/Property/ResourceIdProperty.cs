/*
 * Binds a log entry's ResourceId as a string property. Unlike RelatedId, it stays text and is not
 * parsed as a Guid, so any string is accepted.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Logs.Property
{
    public class ResourceIdProperty : BaseTypeStringObjProperty<FarmFullLog>
    {
        public static readonly string METADATA_ID = "resourceid";

        protected override string InternalValue
        {
            get { return Obj.ResourceId; }
            set { Obj.ResourceId = value; }
        }

        public ResourceIdProperty()
        {
            // Visible is not set here, so it keeps the ObjMetadata default.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ActivityLogMngtPropertyStrings.ActivityLogPropertyName_ResourceId,
                ValueType = DataType.String
            };
        }
    }
}
