/*
 * Defines a header-only property for the dirt-egg group in the classb category, carrying metadata
 * with a Custom value type but no value of its own.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.MOB.Data.Model;
using LayerCommercialEggCount = MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCount;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class DirtEggHeaderProperty : BaseTypeStringObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = "dirteggheader";

        /// <summary>
        /// Reads always give null and writes are discarded, so the egg count object is never
        /// touched.
        /// </summary>
        protected override string InternalValue { get => null; set { } }

        public DirtEggHeaderProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_DirtEggs,
                ValueType = DataType.Custom
            };
        }
        
    }
}
