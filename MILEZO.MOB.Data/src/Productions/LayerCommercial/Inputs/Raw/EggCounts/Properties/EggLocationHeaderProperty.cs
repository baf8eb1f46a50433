/*
 * Supplies a header property with no value for the eggs-location group in the classb category,
 * identified by the fixed id egglocationheader.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.MOB.Data.Model;
using LayerCommercialEggCount = MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCount;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class EggLocationHeaderProperty : BaseTypeStringObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = "egglocationheader";

        /// <summary>
        /// The getter always returns null and the setter ignores its input, so the property holds
        /// no data and is described only by its Custom-typed metadata.
        /// </summary>
        protected override string InternalValue { get => null; set { } }

        public EggLocationHeaderProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_EggsLocation,
                ValueType = DataType.Custom
            };
        }
        
    }
}
