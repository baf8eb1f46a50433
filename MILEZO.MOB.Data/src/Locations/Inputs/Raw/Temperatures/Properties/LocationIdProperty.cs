/*
 * Exposes a temperature record's location id as a hidden Guid-typed property with an empty display
 * name, taking its required flag from the shared temperature object info.
 */
using MILEZO.Shared.Plugins.Main.Location;

using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.Properties
{
    public class LocationIdProperty : BaseTypeStringObjProperty<LocationTemperature>
    {
        public static readonly string METADATA_ID = "locationid";

        //
        // --- PROPERTIES ------------------------------------------
        //

        protected override string InternalValue
        {
            // Reads and writes LocationId as a string, with no parsing done here.
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public LocationIdProperty() : base()
        {
            var metdata = new TemperatureObjectInfo();
            // Id and Name both use METADATA_ID, the key this property is known by.
            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = metdata.LocationId.Required,
            };
        }
    }
}
