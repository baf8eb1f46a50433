/*
 * Maps the ClassB_System field of a LayerCommercialEggCount onto a hidden NumericV2 property in
 * the classb category, following the same pattern as the round and stability properties. Values
 * pass straight through InternalValue to the field.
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
    public class ClassBSystemProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.EggClassificationMetadataId.ClassB_System_METADATA_ID;

        protected override decimal? InternalValue { get => Obj.ClassB_System; set => Obj.ClassB_System = value; }

        public ClassBSystemProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// The chained this() call runs Init, so Metadata is set before Required, Min and Max are
        /// taken from propMeta.
        /// </summary>
        public ClassBSystemProperty(NumericPropMetadata propMeta) : this()
        {
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        /// <summary>
        /// Id comes from EggClassificationMetadataId and is reused as Name; Visible false keeps the
        /// field hidden.
        /// </summary>
        void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_System,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

    }
}
