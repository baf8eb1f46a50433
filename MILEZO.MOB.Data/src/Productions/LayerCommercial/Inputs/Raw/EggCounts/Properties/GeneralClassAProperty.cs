/*
 * Binds the ClassA_General field of a LayerCommercialEggCount to a visible numeric property in the
 * dailyinput category. Unlike the classb detail properties it is shown, and its display category
 * is built from a formatted resource template.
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
    public class GeneralClassAProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = "generalclassa";

        protected override decimal? InternalValue { get => Obj.ClassA_General; set => Obj.ClassA_General = value; }

        public GeneralClassAProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Chains to this() so Init has set Metadata before Required, Min and Max are copied from
        /// propMeta.
        /// </summary>
        public GeneralClassAProperty(NumericPropMetadata propMeta) : this()
        {
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        /// <summary>
        /// DisplayCategory is the DailyInputPropertyCategory_DailyInput template with the egg-count
        /// name filled in by string.Format, and Visible is true.
        /// </summary>
        void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggCountPropertyName_EggCount),
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_SumOfClassA,
                ValueType = DataType.NumericV2,
                Visible = true
            };
        }

    }
}
