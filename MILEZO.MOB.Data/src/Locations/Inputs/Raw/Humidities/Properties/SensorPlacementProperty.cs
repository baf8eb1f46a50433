/*
 * Hidden enum property for where a humidity sensor sits, stored as a nullable int. Enums maps the
 * two placement values to their localized display strings, so any other stored number has no
 * display entry.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties
{
    public class SensorPlacementProperty : BaseTypeEnumObjProperty<LocationHumidity, SensorPlacement>
    {
        public static readonly string METADATA_ID = "SensorPlacement";

        protected override int? InternalValue
        {
            get => Obj.SensorPlacement;
            set
            {
                Obj.SensorPlacement = value;
            }
        }


        public SensorPlacementProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum,
                Visible = false,
            };
            // Keys are the enum values cast to int, matching how InternalValue stores the
            // placement.
            Enums = new Dictionary<int, string>
            {
                { (int)SensorPlacement.Inside, ProductionsPropertyStrings.SensorPlacementPropertyName_Inside },
                { (int)SensorPlacement.Outside, ProductionsPropertyStrings.SensorPlacementPropertyName_Outside },
            };
        }
    }
}
