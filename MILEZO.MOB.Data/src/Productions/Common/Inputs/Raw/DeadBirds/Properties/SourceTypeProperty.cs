/*
 * Maps the dead-bird record's source, stored as a nullable int, to a hidden, unlabelled enum
 * property over SourceType, with a two-entry lookup of localized source names. It has only a
 * parameterless constructor, so no settings influence it and Required is not set.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class SourceTypeProperty
    {
        public static readonly string METADATA_ID = "sourcetype";
    }

    public class SourceTypeProperty<TObj> : BaseTypeEnumObjProperty<TObj, SourceType>
        where TObj : class, IDeadBird
    {
        protected override int? InternalValue
        {
            // The int form is stored as is, so (int)SourceType.BigFarmNet is written for that
            // source.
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
                Visible = false
            };
            // Only the two listed values get display names, and duplicate int values among them
            // would make Add throw.
            Enums = new Dictionary<int, string>
            {
                { (int)SourceType.BigFarmNet, ProductionsPropertyStrings.SourceTypePropertyName_BigFarmNet },
                { (int)SourceType.FarmBookPro, ProductionsPropertyStrings.SourceTypePropertyName_FarmBookPro }
            };
        }
    }
}
