/*
 * Shows how far the entered weight per animal is from the day's goal, as a read-only summary
 * property next to AimForTodayProperty. The value is computed on every read from the model's
 * weight and WeightData.AimForToday, so it follows changes to either without being stored.
 * GetDisplay marks positive deviations with a plus sign.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Properties
{
    public static class OffsetProperty
    {
        public static readonly string METADATA_ID = "offset";
    }

    public class OffsetProperty<TObj> : BaseTypeNumericObjProperty<WeightData<TObj>> where TObj: class, IWeight
    {
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// The result is null unless both weight and aim are present. For example, a weight of 1950
        /// against an aim of 1890 gives 60, and a weight of 1850 gives -40.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                var offsetValue = (decimal?)null;
                var weight = this.Obj.ModelData.Model.WeightPerAnimal;
                if (weight != null)
                {
                    var aimForToday = this.Obj.AimForToday;
                    if (weight != null && aimForToday != null)
                    {
                        offsetValue = weight - aimForToday;
                    }
                }
                return offsetValue;
            }
            // Writes are ignored because the value is always derived.
            set { }
        }

        public OffsetProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Category = "summary",
                Id = OffsetProperty.METADATA_ID,
                Name = OffsetProperty.METADATA_ID,
                DisplayCategory = MILEZO.MOB.Data.Resources.ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = MILEZO.MOB.Data.Resources.ProductionsPropertyStrings.DailyInputPropertyName_Deviation,
                ValueType = DataType.Numeric,
                ReadOnly = true
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            // Uses the same unit choice as the aim, so deviation and aim read in one unit: grams
            // with no decimals for Metric and unlisted systems, pounds to three decimals for
            // Imperial and Us.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case UnitSystem.Imperial:
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }

        public override string GetDisplay()
        {
            var displayString = GetConvertedNumericDisplayValueWithUnit();
            var prefix = string.Empty;
            // Only values above zero get the plus sign, so 60 reads as +60, while zero and
            // negative values keep their formatted text unchanged.
            if (ConvertedNumericValue != 0 && ConvertedNumericValue > 0)
            {
                prefix = "+";
            }
            return $"{prefix}{displayString}";
        }
    }
}
