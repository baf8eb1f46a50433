/*
 * Exposes a Location's ParentId as a hidden Guid property, with Required taken from
 * LocationObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using System;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class ParentIdProperty : BaseTypeGuidObjProperty<Location>
    {
        public static readonly string METADATA_ID = "parentid";

        protected override Guid? InternalValue
        {
            get
            {
                // ParentId is already a nullable Guid, so unlike IdProperty there is no parsing
                // here, and null stays null in both directions.
                return Obj.ParentId;
            }
            set
            {
                Obj.ParentId = value;
            }
        }

        public ParentIdProperty()
        {
            LocationObjectInfo locationMetadata = new LocationObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.LocationPropertyName_ParentId,
                ValueType = DataType.Guid,
                Visible = false,
                Required = locationMetadata.ParentId.Required
            };
        }

    }
}
