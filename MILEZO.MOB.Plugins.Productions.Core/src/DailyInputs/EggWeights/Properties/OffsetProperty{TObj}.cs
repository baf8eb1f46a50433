/*
 * Supplies the read-only deviation of a record's average egg weight from the day's aim, shown with
 * a sign in the user's unit system. The value is computed on every read from the wrapped
 * EggWeightData. It borrows the unit and precision of the aim and average properties, so the
 * deviation matches the rounded numbers those properties show.
 */
using System;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties
{
    public class OffsetProperty<TObj> : BaseTypeNumericObjProperty<EggWeightData<TObj>> where TObj : IEggWeight
    {
        private readonly ApplicationSettings mAppSettings;

        public OffsetProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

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

        public override void Initialize()
        {
            base.Initialize();

            // Metric uses grams with no decimals, Imperial and Us use pounds with three decimals,
            // and any other setting falls back to grams.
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

        protected override decimal? InternalValue
        {
            get
            {
                var model = Obj.ModelData.Model;

                // There is no value unless weight, egg count and aim are all present; zero weighed
                // eggs also gives none, instead of dividing by zero.
                if(model.TotalWeight != null && model.NumOfWeighedEggs != null && Obj.AimForToday != null)
                {
                    if (model.NumOfWeighedEggs == 0)
                        return null;

                    var aimProp = new AimForTodayProperty<TObj>(mAppSettings);
                    aimProp.Initialize();

                    // Both operands are converted to the display unit and rounded before
                    // subtracting. So with a precision of 0, an aim of 62.4 and an average of 61.7
                    // both show as 62, and the deviation is 0 rather than -0.7.
                    var aim = aimProp.Metadata.Unit.GetConvertedValue(Obj.AimForToday.Value);
                    aim = Math.Round(aim, aimProp.Metadata.Precision);

                    decimal? avg = Obj.ModelData.Model.TotalWeight / Obj.ModelData.Model.NumOfWeighedEggs;

                    var avgProp = new AvgEggWeightProperty<TObj>(mAppSettings);
                    avgProp.Initialize();

                    var avgVal = avgProp.Metadata.Unit.GetConvertedValue(avg.Value);
                    avgVal = Math.Round(avgVal, avgProp.Metadata.Precision);

                    // The display-unit difference is turned back into the stored unit through this
                    // property's own unit.
                    return Metadata.Unit.GetOriginalValue(avgVal - aim);
                }

                return null;
            }
            set
            {
                // Don't need to implement
            }
        }

        public override string GetDisplay()
        {
            var value = GetConvertedNumericDisplayValueWithUnit();

            var op = string.Empty;
            // Only positive values get a plus sign; negatives keep their own minus, and zero shows
            // unsigned.
            if (ConvertedNumericValue != 0 && ConvertedNumericValue > 0)
            {
                op = "+";
            }

            return string.Format("{0}{1}", op, value);
        }
    }
}
