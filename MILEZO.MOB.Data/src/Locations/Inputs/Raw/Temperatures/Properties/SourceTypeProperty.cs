/*
 * Exposes a temperature record's source type as a hidden enum property that stores the value as an
 * int and labels two source types with resource strings.
 */
using MILEZO.Shared.Core.Enums;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.Properties
{
    public class SourceTypeProperty : BaseTypeEnumObjProperty<LocationTemperature, SourceType>
    {
        public static readonly string METADATA_ID = "SourceType";

        //
        // --- PROPERTIES ------------------------------------------
        //

        protected override int? InternalValue
        {
            get { return Obj.SourceType; }
            set { Obj.SourceType = value; }
        }

        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public SourceTypeProperty() : base()
        {
            // No Required flag is set, so it keeps the metadata default.
            this.Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum,
                Visible = false
            };

            // The keys are the int values of the two source types; any other stored value has no
            // label here.
            this.Enums = new System.Collections.Generic.Dictionary<int, string>();
            this.Enums.Add((int)SourceType.BigFarmNet, ProductionsPropertyStrings.SourceTypePropertyName_BigFarmNet);
            this.Enums.Add((int)SourceType.FarmBookPro, ProductionsPropertyStrings.SourceTypePropertyName_FarmBookPro);
        }
    }
}
