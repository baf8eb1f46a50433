/*
 * Supplies a header property with no value for the egg-shape group in the classb category,
 * identified by the fixed id eggshapeheader.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.MOB.Data.Model;
using LayerCommercialEggCount = MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCount;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class EggShapeHeaderProperty : BaseTypeStringObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = "eggshapeheader";

        /// <summary>
        /// The getter always returns null and the setter drops its input, so nothing on the egg
        /// count is read or written.
        /// </summary>
        protected override string InternalValue { get => null; set { } }

        public EggShapeHeaderProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_EggsShape,
                ValueType = DataType.Custom
            };
        }
        
    }
}
