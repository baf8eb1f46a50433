/*
 * Supplies a header property with no value for the egg-shell group in the classb category,
 * identified by the fixed id eggshellheader.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using MILEZO.MOB.Data.Model;
using LayerCommercialEggCount = MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.LayerCommercialEggCount;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties
{
    public class EggShellHeaderProperty : BaseTypeStringObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = "eggshellheader";

        /// <summary>
        /// The getter always returns null and the setter drops its input, so nothing on the egg
        /// count is read or written.
        /// </summary>
        protected override string InternalValue { get => null; set { } }

        public EggShellHeaderProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Category = "classb",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.EggCountPropertyName_ClassB,
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_EggsShell,
                ValueType = DataType.Custom
            };
        }
        
    }
}
