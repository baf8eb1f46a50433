/*
 * Exposes a temperature record's sensor placement as a hidden enum property that stores the value
 * as an int and labels the two placements with resource strings.
 */
using MILEZO.Shared.Core.Enums;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.Properties
{
    public class SensorPlacementProperty : BaseTypeEnumObjProperty<LocationTemperature, SensorPlacement>
    {
        public static readonly string METADATA_ID = "SensorPlacement";

        //
        // --- PROPERTIES ------------------------------------------
        //

        protected override int? InternalValue
        {
            get { return Obj.SensorPlacement; }
            set { Obj.SensorPlacement = value; }
        }

        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public SensorPlacementProperty() : base()
        {
            // No Required flag is set, unlike the location and tick properties, so it keeps the
            // metadata default.
            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum,
                Visible = false
            };

            // The keys are the int values of the two placements; a stored value outside these two
            // has no label here.
            this.Enums = new System.Collections.Generic.Dictionary<int, string>();
            this.Enums.Add((int)SensorPlacement.Inside, ProductionsPropertyStrings.SensorPlacementPropertyName_Inside);
            this.Enums.Add((int)SensorPlacement.Outside, ProductionsPropertyStrings.SensorPlacementPropertyName_Outside);
        }
    }
}
