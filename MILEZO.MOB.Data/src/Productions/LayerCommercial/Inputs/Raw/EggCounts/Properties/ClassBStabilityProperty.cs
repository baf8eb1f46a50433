/*
 * Binds the ClassB_Stability field of a LayerCommercialEggCount to a numeric property in the
 * classb category, with metadata marked not visible. InternalValue passes reads and writes
 * straight through to that field on Obj.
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
    public class ClassBStabilityProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.EggClassificationMetadataId.ClassB_Stability_METADATA_ID;

        protected override decimal? InternalValue { get => Obj.ClassB_Stability; set => Obj.ClassB_Stability = value; }

        public ClassBStabilityProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Calls this() first so Metadata already exists when Required is copied; Min and Max come
        /// from the same NumericPropMetadata.
        /// </summary>
        public ClassBStabilityProperty(NumericPropMetadata propMeta) : this()
        {
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        /// <summary>
        /// Builds the metadata for each instance: DisplayCategory and DisplayName come from
        /// resource strings, while Id and Name share METADATA_ID.
        /// </summary>
        void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName =  ProductionsPropertyStrings.EggCountPropertyName_Stability,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

    }
}
