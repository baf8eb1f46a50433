/*
 * Presents an egg weight record's integer count of weighed eggs through the decimal-based numeric
 * property base. The getter widens the count to decimal and the setter narrows it back to int, and
 * null passes through unchanged in both directions. Init builds whole-number metadata, and the
 * metadata constructor also applies Required and the Min and Max bounds.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights.Properties
{
    public static class NumOfWeighedEggProperty
    {
        public static readonly string METADATA_ID = "numofweighedegg";
    }

    public class NumOfWeighedEggProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IEggWeight
    {
        protected override decimal? InternalValue
        {
            get
            {
                var value = Obj.NumOfWeighedEggs;
                if (value != null)
                    return Convert.ToDecimal(value);

                return null;
            }
            set
            {
                // The cast drops any fraction toward zero, so 12.7 is stored as 12 and -3.5 as -3.
                // A decimal outside the int range throws OverflowException.
                if (value != null)
                    Obj.NumOfWeighedEggs = (int)value.Value;
                else
                    Obj.NumOfWeighedEggs = null;
            }
        }

        public NumOfWeighedEggProperty()
        {
            Init();
        }

        public NumOfWeighedEggProperty(NumericPropMetadata propMeta)
        {
            Init();

            // Assigned after Init, which replaces Metadata, so the Required flag is not lost.
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = NumOfWeighedEggProperty.METADATA_ID,
                Name = NumOfWeighedEggProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggWeightPropertyName_EggWeight),
                DisplayName = ProductionsPropertyStrings.EggWeightPropertyName_NumOfWeighedEgg,
                ValueType = DataType.NumericV2,
                Precision = 0
            };
        }
    }
}
