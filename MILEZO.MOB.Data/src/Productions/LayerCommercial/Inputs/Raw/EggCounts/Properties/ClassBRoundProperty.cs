/*
 * Exposes the ClassB_Round count of a LayerCommercialEggCount as a hidden NumericV2 property in
 * the classb category, with its id taken from EggClassificationMetadataId. Reads and writes go
 * straight to that field through InternalValue, and the second constructor copies Required, Min
 * and Max from a NumericPropMetadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using System;
using MILEZO.MOB.Data.Model;
using LayerCommercialEggCount = MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCount;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class ClassBRoundProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.EggClassificationMetadataId.ClassB_Round_METADATA_ID;

        protected override decimal? InternalValue { get => Obj.ClassB_Round; set => Obj.ClassB_Round = value; }

        public ClassBRoundProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Chains to the default constructor first, so Init has already created Metadata when
        /// Required is set on it.
        /// </summary>
        public ClassBRoundProperty(NumericPropMetadata propMeta) : this()
        {
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        /// <summary>
        /// Visible is false, so the value is held on the object but marked not to be shown; Name
        /// repeats Id.
        /// </summary>
        void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_Round,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

    }
}
