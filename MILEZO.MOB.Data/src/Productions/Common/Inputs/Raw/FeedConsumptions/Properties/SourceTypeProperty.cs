/*
 * Exposes a feed consumption record's SourceType integer as a hidden enum property that is never
 * required. The constructor sets the metadata and an Enums table that maps each listed SourceType
 * value to its localized display name.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties
{
    public static class SourceTypeProperty
    {
        public static readonly string METADATA_ID = "SourceType";
    }

    public class SourceTypeProperty<TObj> : BaseTypeEnumObjProperty<TObj, SourceType>
        where TObj : class, IFeedConsumption
    {
        protected override int? InternalValue
        {
            get { return Obj.SourceType; }
            set { Obj.SourceType = value; }
        }

        public SourceTypeProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = SourceTypeProperty.METADATA_ID,
                Name = SourceTypeProperty.METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum,
                Visible = false,
                Required = false
            };

            // Keys are the enum members cast to int, to match the int? InternalValue. Only these
            // two members have labels. If two members shared one int value, this initializer would
            // throw ArgumentException.
            Enums = new Dictionary<int, string>()
            {
                {(int) SourceType.BigFarmNet, ProductionsPropertyStrings.SourceTypePropertyName_BigFarmNet},
                {(int) SourceType.FarmBookPro, ProductionsPropertyStrings.SourceTypePropertyName_FarmBookPro}
            };
        }
    }
}
