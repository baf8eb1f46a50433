/*
 * Reports how far today's feed per bird sits from the day's target, as a read-only summary value
 * in stored units. The getter builds two helper properties, one for the per-bird feed and one for
 * the per-bird target, and initializes them to get the user's unit and precision. It rounds both
 * sides in display units, subtracts them, and converts the difference back through this property's
 * own unit. A single target is compared directly, while a min-max range reports only readings
 * outside it. Initialize must run before the value is read, because the back-conversion uses the
 * unit it assigns.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Properties
{
    public static class OffsetPerBirdProperty
    {
        public static readonly string METADATA_ID = "offsetperbird";
    }

    /// <summary>
    /// Deviation of today's feed per bird from the target, in stored units; positive means above
    /// target.
    /// </summary>
    public class OffsetPerBirdProperty<TObj> : BaseTypeNumericObjProperty<FeedConsumptionData<TObj>>
        where TObj : IFeedConsumption
    {
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get
            {
                // The result is null when there are no birds, no total feed, no target at all, or
                // only one end of a range.
                decimal? value = null;

                if (this.Obj.TotalAnimal > 0 && this.Obj.ModelData.Model.TotalFeedConsumption != null)
                {
                    // Fresh helper properties give the same unit and rounding the user sees, so
                    // the deviation matches the two displayed numbers.
                    var mainProp = new FeedConsumptionPerBirdCalculatedProperty<TObj>(mAppSettings);
                    var aimPerBirdProp = new AimForTodayPerBirdProperty<TObj>(mAppSettings);

                    mainProp.Initialize();
                    aimPerBirdProp.Initialize();

                    // Both sides are rounded in display units before subtracting, e.g. 110.4 g vs
                    // 108.6 g becomes 110 - 109 = 1 g.
                    var mainValue = Math.Round(mainProp.Metadata.Unit.GetConvertedValue((this.Obj.ModelData.Model.TotalFeedConsumption / this.Obj.TotalAnimal).Value), mainProp.Metadata.Precision);

                    // A single target takes priority; the range is used only when it is missing
                    // and both bounds are set.
                    if (this.Obj.AimForToday != null)
                    {
                        var aimPerBirdValue = Math.Round(aimPerBirdProp.Metadata.Unit.GetConvertedValue(this.Obj.AimForToday.Value), aimPerBirdProp.Metadata.Precision);

                        // The difference is in display units, so this property's unit turns it
                        // back into stored units, the same scale as the stored feed values.
                        value = this.Metadata.Unit.GetOriginalValue(mainValue - aimPerBirdValue);
                    }
                    else if (this.Obj.AimForTodayMin != null && this.Obj.AimForTodayMax != null)
                    {
                        var aimPerBirdMinValue = Math.Round(aimPerBirdProp.Metadata.Unit.GetConvertedValue(this.Obj.AimForTodayMin.Value), aimPerBirdProp.Metadata.Precision);
                        var aimPerBirdMaxValue = Math.Round(aimPerBirdProp.Metadata.Unit.GetConvertedValue(this.Obj.AimForTodayMax.Value), aimPerBirdProp.Metadata.Precision);

                        // Inside the range, min and max included, the value stays null, meaning no
                        // deviation; outside, the distance to the nearer bound is reported.
                        if (mainValue < aimPerBirdMinValue)
                        {
                            // Below the range the result is negative, e.g. 105 per bird against a
                            // 108-112 range gives -3 in display units before conversion.
                            value = this.Metadata.Unit.GetOriginalValue(mainValue - aimPerBirdMinValue);
                        }
                        else if (mainValue > aimPerBirdMaxValue)
                        {
                            // Above the range the result is positive, e.g. 115 against 108-112
                            // gives +3.
                            value = this.Metadata.Unit.GetOriginalValue(mainValue - aimPerBirdMaxValue);
                        }
                       
                    }
                }

                return value;
            }
            // Writes are ignored, since the value is only a derived summary.
            set
            {
            }
        }

        public OffsetPerBirdProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            // No Min or Max is set and the property is marked read-only, so it is shown but never
            // edited.
            Metadata = new ObjMetadata()
            {
                Category = "summary",
                Id = OffsetPerBirdProperty.METADATA_ID,
                Name = OffsetPerBirdProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_Deviation,
                ValueType = DataType.Numeric,
                ReadOnly = true,
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            // This is the same switch as the per-bird feed property, grams with no decimals or
            // pounds with three, so the back-converted offset uses the same unit as its main
            // value.
            var units = mAppSettings.UserUnitSystem;

            switch (units)
            {
                case (int)UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case (int)UnitSystem.Us:
                case (int)UnitSystem.Imperial:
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

            // Only positive values get an explicit "+"; negative values already carry their sign
            // and zero gets none.
            if (ConvertedNumericValue != 0 && ConvertedNumericValue > 0)
            {
                prefix = "+";
            }

            return string.Format("{0}{1}", prefix, displayString);
        }
    }
}
