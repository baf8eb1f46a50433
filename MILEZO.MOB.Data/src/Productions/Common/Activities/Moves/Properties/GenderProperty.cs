/*
 * Offers a move's gender as an enum choice: the move stores the gender as a nullable int, and the
 * constructor maps the allowed int values to display strings.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Metadata;
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties
{
    public static class GenderProperty
    {
        public static readonly string METADATA_ID = "gender";
    }

    public class GenderProperty<TObj> : BaseTypeEnumObjProperty<TObj, Gender> where TObj : class, IMove
    {
        protected override int? InternalValue
        {
            get { return Obj.Gender; }
            set { Obj.Gender = value; }
        }

        public GenderProperty(ObjectPropMetadata propMeta)
        {
            // The metadata is built fresh here rather than patched as in the lookup-based
            // properties, and its required flag is taken from propMeta.
            Metadata = new ObjMetadata()
            {
                Id = GenderProperty.METADATA_ID,
                Name = GenderProperty.METADATA_ID,
                DisplayName = MasterDataPropertyStrings.GenderPropertyName_Gender,
                Required = propMeta.Required,
                ValueType = DataType.Enum
            };

            // Only Male and Female are offered, each keyed by its enum's int value, which is the
            // same form that InternalValue reads and writes.
            Enums = new Dictionary<int, string>()
            {
                { (int)Gender.Male, MasterDataPropertyStrings.GenderPropertyDisplay_Male },
                { (int)Gender.Female, MasterDataPropertyStrings.GenderPropertyDisplay_Female },
            };
        }
    }
}
