/*
 * Binds the ClassB_General field of a LayerCommercialEggCount to a visible numeric property in the
 * dailyinput category, alongside the ClassA total. Reads and writes go straight to the field,
 * while the hidden classb properties hold the detailed counts.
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
    public class GeneralClassBProperty : BaseTypeNumericObjProperty<LayerCommercialEggCount>
    {
        public static readonly string METADATA_ID = "generalclassb";

        protected override decimal? InternalValue { get => Obj.ClassB_General; set => Obj.ClassB_General = value; }

        public GeneralClassBProperty() : base()
        {
            Init();
        }

        /// <summary>
        /// Chains to this() so Init has set Metadata before Required, Min and Max are copied from
        /// propMeta.
        /// </summary>
        public GeneralClassBProperty(NumericPropMetadata propMeta) : this()
        {
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        /// <summary>
        /// DisplayCategory is built by string.Format from the daily-input template and the
        /// egg-count name, and Visible is true.
        /// </summary>
        void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,                
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggCountPropertyName_EggCount),
                DisplayName = ProductionsPropertyStrings.EggCountPropertyName_SumOfClassB,
                ValueType = DataType.NumericV2,
                Visible = true
            };
        }

    }
}
