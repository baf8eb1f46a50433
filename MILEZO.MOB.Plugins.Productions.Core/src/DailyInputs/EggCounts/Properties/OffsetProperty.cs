/*
 * Shows how far a day's counted eggs are from the aim as a read-only numeric summary property: the
 * model's TotalEggCount minus AimForToday. Unit conversion and formatting are left to the numeric
 * base class, and a plus sign is added to positive results.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Properties
{
    public static class OffsetProperty
    {
        public static readonly string METADATA_ID = "offset";
    }

    public class OffsetProperty<TObj> : BaseTypeNumericObjProperty<EggCountData<TObj>> where TObj : IEggCount
    {
        protected override decimal? InternalValue
        {
            get
            {
                var totalEggCount = Obj.ModelData.Model.TotalEggCount;
                var aimForToday = Obj.AimForToday;

                // Both inputs must be present, otherwise the value is null instead of treating the
                // missing side as zero. Example: 1020 counted against an aim of 1000 gives 20, and
                // 950 counted gives -50.
                if (totalEggCount != null && aimForToday != null)
                {
                    return totalEggCount.GetValueOrDefault() - aimForToday.GetValueOrDefault();
                }

                return null;
            }
            set
            {

            }
        }

        public OffsetProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "summary",
                Id = OffsetProperty.METADATA_ID,
                Name = OffsetProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_Deviation,
                ValueType = DataType.Numeric,
                ReadOnly = true
            };
        }

        public override string GetDisplay()
        {
            var value = GetConvertedNumericDisplayValueWithUnit();
            var signChar = string.Empty;
            // Only a positive converted value gets a "+" in front, e.g. "+20"; zero is shown
            // without a sign.
            if (!(ConvertedNumericValue == 0) && ConvertedNumericValue > 0)
            {
                signChar = "+";
            }

            return $"{signChar}{value}";
        }
    }
}
