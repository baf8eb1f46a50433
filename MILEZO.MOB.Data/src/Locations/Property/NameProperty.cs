/*
 * Exposes a Location's Name as a string property whose metadata id is "locationname" rather than
 * "name". Required and the upper bound come from LocationObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Location>
    {
        public static readonly string METADATA_ID = "locationname";

        protected override string InternalValue
        {
            get
            {
                return Obj.Name;
            }
            set
            {
                Obj.Name = value;
            }
        }

        public NameProperty()
        {
            LocationObjectInfo locationMetadata = new LocationObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.LocationPropertyName_Name,
                ValueType = DataType.String,
                Required = locationMetadata.Name.Required
            };

            // Min is fixed at 0, while Max is the shared MaxLength, so the upper limit is set in
            // LocationObjectInfo rather than in this class.
            Min = 0;
            Max = locationMetadata.Name.MaxLength;
        }
    }
}
