/*
 * Works out how far a record's actual per-bird water use lies from its target, as a signed,
 * read-only number in the user's unit. It recomputes per-bird use from the total and the animal
 * count. It builds and initializes a per-bird consumption property and a target property only to
 * borrow their unit and precision. It compares values rounded to those display precisions, then
 * converts the difference back through this property's own unit, so Initialize must run first.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties
{
    /// <summary>
    /// Holds the id that the generic class below uses for its metadata Id and Name.
    /// </summary>
    public static class OffsetPerBirdProperty
    {
        public static readonly string METADATA_ID = "offsetperbird";
    }
    public class OffsetPerBirdProperty<TObj> : BaseTypeNumericObjProperty<WaterConsumptionData<TObj>>
        where TObj : IWaterConsumption
    {
        /// <summary>
        /// Source of the user's unit system; it is read in Initialize and passed to the helper
        /// properties.
        /// </summary>
        ApplicationSettings mAppSettings;
        #region Property Overriden Methods
        protected override decimal? InternalValue
        {
            get
            {
                decimal? value = null;

                // Stays null when there are no animals, no total consumption, or no usable target.
                if (Obj.TotalAnimal > 0)
                {
                    if (Obj.ModelData.Model.TotalWaterConsumption.HasValue)
                    {
                        WaterConsumptionPerBirdCalculatedProperty<TObj> totalWaterConsumptionProp = new WaterConsumptionPerBirdCalculatedProperty<TObj>(mAppSettings);
                        AimForTodayPerBirdProperty<TObj> aimForTodayProp = new AimForTodayPerBirdProperty<TObj>(mAppSettings);

                        totalWaterConsumptionProp.Initialize();
                        aimForTodayProp.Initialize();

                        // Per-bird use in stored units; for example, a total of 5000 over 25
                        // animals gives 200.
                        decimal? propValue = Obj.ModelData.Model.TotalWaterConsumption / (decimal)Obj.TotalAnimal;
                        // Math.Round with no mode rounds midpoints to even, so 196.5 becomes 196
                        // and 197.5 becomes 198.
                        decimal roundProp = Math.Round(totalWaterConsumptionProp.Metadata.Unit.GetConvertedValue(propValue.Value), totalWaterConsumptionProp.Metadata.Precision);

                        if (Obj.AimForToday.HasValue)
                        {
                            decimal roundAimForTodayProp = Math.Round(aimForTodayProp.Metadata.Unit.GetConvertedValue(Obj.AimForToday.Value), aimForTodayProp.Metadata.Precision);
                            // The difference is taken in display units after rounding, then mapped
                            // back to stored units. A positive result means consumption is above
                            // the target.
                            value = Metadata.Unit.GetOriginalValue(roundProp - roundAimForTodayProp);
                        }
                        else if (Obj.AimForTodayMin.HasValue && Obj.AimForTodayMax.HasValue)
                        {
                            decimal roundAimForTodayMinValue = Math.Round(aimForTodayProp.Metadata.Unit.GetConvertedValue(Obj.AimForTodayMin.Value), aimForTodayProp.Metadata.Precision);
                            decimal roundAimForTodayMaxValue = Math.Round(aimForTodayProp.Metadata.Unit.GetConvertedValue(Obj.AimForTodayMax.Value), aimForTodayProp.Metadata.Precision);
                            // Values inside the range, ends included, assign nothing, so the
                            // offset stays null. For a range of 180–215 in display units, 170
                            // gives -10, 220 gives 5, and 200 gives null.
                            if (roundProp < roundAimForTodayMinValue)
                            {
                                value = Metadata.Unit.GetOriginalValue(roundProp - roundAimForTodayMinValue);
                            }
                            else if (roundProp > roundAimForTodayMaxValue)
                            {
                                value = Metadata.Unit.GetOriginalValue(roundProp - roundAimForTodayMaxValue);
                            }
                        }
                    }
                }

                return value;
            }
            // Writes are ignored, because the value is always derived.
            set
            {

            }
        }
        #endregion
        #region Constructors
        public OffsetPerBirdProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "summary",
                Id = OffsetPerBirdProperty.METADATA_ID,
                Name = OffsetPerBirdProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_Deviation,
                ValueType = DataType.Numeric,
                ReadOnly = true
            };
        }
        #endregion
        #region Property Method Overrides
        public override void Initialize()
        {
            base.Initialize();

            // Uses the same unit and precision table as the two helper properties, so the
            // difference is converted back with the unit it was computed in.
            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                    Metadata.Unit = new Shared.Core.Units.UsLiquidGallon();
                    Metadata.Precision = 3;
                    break;

                case Shared.Core.Units.UnitSystem.Imperial:
                    Metadata.Unit = new Shared.Core.Units.ImperialGallon();
                    Metadata.Precision = 3;
                    break;

                case Shared.Core.Units.UnitSystem.Metric:
                    Metadata.Unit = new Shared.Core.Units.Millilitre();
                    Metadata.Precision = 0;
                    break;

                default:
                    Metadata.Unit = new Shared.Core.Units.Millilitre();
                    Metadata.Precision = 0;
                    break;
            }
        }

        /// <summary>
        /// Adds "+" only for a positive converted value. Negative values already carry "-", and
        /// zero gets no sign.
        /// </summary>
        public override string GetDisplay()
        {
            string value = GetConvertedNumericDisplayValueWithUnit();

            string signal = string.Empty;

            if (ConvertedNumericValue != 0 && ConvertedNumericValue > 0)
            {
                signal = "+";
            }

            return string.Format("{0}{1}", signal, value);
        }
        #endregion
    }
}
