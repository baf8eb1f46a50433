/*
 * Exposes a LocationLog's LocationId as a required property whose metadata value type is Object.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Logs.Property
{
    public class LocationIdProperty : BaseTypeGuidObjProperty<LocationLog>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override Guid? InternalValue
        {
            get
            {
                // Guid.Parse throws if LocationId is not a GUID string. Writing null stores
                // Guid.Empty as text rather than leaving LocationId null.
                return Guid.Parse(Obj.LocationId);
            }
            set
            {
                Obj.LocationId = value == null ? Guid.Empty.ToString() : value.Value.ToString();
            }
        }

        public LocationIdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HouseLogPropertyName_LocationId,
                ValueType = DataType.Object,
                Required = true
            };
        }
    }
}
