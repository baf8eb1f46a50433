/*
 * Hidden enum property recording which source a humidity reading came from, stored as a nullable
 * int. Enums lists the two source types with localized display strings, so other stored numbers
 * have no display entry.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties
{
    public class SourceTypeProperty : BaseTypeEnumObjProperty<LocationHumidity, SourceType>
    {
        public static readonly string METADATA_ID = "SourceType";

        protected override int? InternalValue
        {
            get => Obj.SourceType;
            set
            {
                Obj.SourceType = value;
            }
        }

        public SourceTypeProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum,
                Visible = false,
            };
            // Keys are the enum values cast to int, the same form that InternalValue reads from
            // and writes to SourceType.
            Enums = new Dictionary<int, string>
            {
                { (int)SourceType.BigFarmNet, ProductionsPropertyStrings.SourceTypePropertyName_BigFarmNet },
                { (int)SourceType.FarmBookPro, ProductionsPropertyStrings.SourceTypePropertyName_FarmBookPro },
            };
        }
    }
}
