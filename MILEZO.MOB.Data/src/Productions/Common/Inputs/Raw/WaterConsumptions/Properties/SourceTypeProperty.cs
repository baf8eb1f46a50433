/*
 * Exposes a water consumption record's SourceType integer as a hidden enum property. The
 * constructor sets the metadata and an Enums table mapping each listed SourceType value to its
 * localized name.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
    public static class SourceTypeProperty
    {
        public static readonly string METADATA_ID = "SourceType";
    }

    public class SourceTypeProperty<TObj> : BaseTypeEnumObjProperty<TObj, SourceType>
        where TObj : class, IWaterConsumption
    {
        protected override int? InternalValue
        {
            get { return Obj.SourceType; }
            set { Obj.SourceType = value; }
        }
        public SourceTypeProperty()
        {
            // Required is not assigned, so it keeps the ObjMetadata default.
            Metadata = new ObjMetadata
            {
                Id = SourceTypeProperty.METADATA_ID,
                Name = SourceTypeProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum,
                Visible = false
            };

            // Keys are the enum members cast to int, to line up with the int? InternalValue. Only
            // these two members get labels.
            Enums = new Dictionary<int, string>()
            {
                {(int) SourceType.BigFarmNet, ProductionsPropertyStrings.SourceTypePropertyName_BigFarmNet},
                {(int) SourceType.FarmBookPro, ProductionsPropertyStrings.SourceTypePropertyName_FarmBookPro}
            };
        }
    }
}
