/*
 * Hidden string property carrying a humidity reading's LocationId. Its metadata types it as a Guid
 * with an empty display name, the id is read and written unchanged, and it is the value the
 * manager's location queries match.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LocationHumidity>
    {
        public static readonly string METADATA_ID = "locationid";

        protected override string InternalValue
        {
            get => Obj.LocationId;
            set
            {
                Obj.LocationId = value;
            }
        }


        public LocationIdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
