/*
 * Exposes a dead-bird record's Gender, stored as a nullable int, as an optional hidden enum
 * property backed by the Gender enum.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{

    public static class GenderProperty
    {
        public static readonly string METADATA_ID = "gender";
    }

    public class GenderProperty<TObj> : BaseTypeEnumObjProperty<TObj, Gender>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// The raw int is passed through without any check, so a value outside the three mapped
        /// members is kept as stored.
        /// </summary>
        protected override int? InternalValue
        {
            get
            {
                return Obj.Gender;
            }
            set
            {
                Obj.Gender = value;
            }
        }

        public GenderProperty()
        {
            // Required is set to false here directly, because this property has no constructor
            // taking property metadata.
            Metadata = new ObjMetadata
            {
                Id = GenderProperty.METADATA_ID,
                Name = GenderProperty.METADATA_ID,
                DisplayName = MasterDataPropertyStrings.GenderPropertyName_Gender,
                ValueType = DataType.Enum,
                Visible = false,
                Required = false,
            };

            // Maps each listed Gender member's int value to its localized label. Only AsHatched,
            // Male and Female get entries.
            Enums = new System.Collections.Generic.Dictionary<int, string>
            {
                { (int)Gender.AsHatched, MasterDataPropertyStrings.GenderPropertyDisplay_AsHatched },
                { (int)Gender.Male, MasterDataPropertyStrings.GenderPropertyDisplay_Male },
                { (int)Gender.Female, MasterDataPropertyStrings.GenderPropertyDisplay_Female }
            };

        }

    }
}
