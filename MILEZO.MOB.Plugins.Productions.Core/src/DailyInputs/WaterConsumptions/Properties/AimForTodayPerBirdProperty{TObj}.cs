/*
 * Shows a record's per-bird water target as a read-only summary string in the user's unit system,
 * as either one value or a min–max range. Initialize must run before any display or conversion
 * call, because it chooses the unit and precision that GetConvertedValue, GetOriginalValue and
 * every rounding step depend on. GetDisplay adds the unit symbol and falls back to "-" when there
 * is no usable target. GetOriginalAimForToday rounds the target as it would be shown, then maps
 * that figure back to the stored unit.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties
{
    public class AimForTodayPerBirdProperty<TObj> : BaseTypeStringObjProperty<WaterConsumptionData<TObj>>
        where TObj : IWaterConsumption
    {
        /// <summary>
        /// Source of the user's unit system; it is read in Initialize, not in the constructor.
        /// </summary>
        ApplicationSettings mAppSettings;
        #region Property Overriden Methods
        protected override string InternalValue
        {
            get
            {
                // A single target wins over the range. The range branch runs whenever AimForToday
                // is null, even if Min or Max is also null, and a null side then formats as an
                // empty string.
                if (Obj.AimForToday.HasValue)
                {
                    return string.Format("{0}"
                        , GetConvertedValue(Obj.AimForToday)
                        );
                }
                else
                {
                    return string.Format("{0} - {1}"
                       , GetConvertedValue(Obj.AimForTodayMin)
                       , GetConvertedValue(Obj.AimForTodayMax)
                       );
                }
            }
            // Writes are discarded, since the property is read-only and the target comes from the
            // record.
            set
            {

            }
        }
        #endregion
        #region Constructors
        public AimForTodayPerBirdProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "summary",
                Id = AimForTodayPerBirdProperty.METADATA_ID,
                Name = AimForTodayPerBirdProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_AimForToday,
                ValueType = DataType.String,
                ReadOnly = true
            };
        }
        #endregion
        #region Property Method Overrides
        public override void Initialize()
        {
            base.Initialize();

            // Any value of UserUnitSystem that matches no case, including undefined numbers, falls
            // to the millilitre default.
            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                    Metadata.Unit = new Shared.Core.Units.UsLiquidGallon();
                    // Gallon units get three decimals and millilitres none. The same precision
                    // drives GetDisplay and the rounding in GetOriginalAimForToday.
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
        /// Counts as empty when there is no object, or when there is neither a single target nor a
        /// complete min/max pair. A lone Min or lone Max is still empty.
        /// </summary>
        public override bool IsEmptyValue()
        {
            if (Obj != null)
            {
                if (Obj.AimForToday.HasValue || (Obj.AimForTodayMax.HasValue && Obj.AimForTodayMin.HasValue))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null when there is no single target and no complete range. For a range in
        /// millilitres, converted values 180.4 and 214.6 round to 180 and 215, and their mean 197.5
        /// rounds away from zero to 198. That 198 is then mapped back to stored units.
        /// </summary>
        public decimal? GetOriginalAimForToday()
        {
            decimal? value = null;

            if (Obj != null)
            {
                if (Obj.AimForToday.HasValue)
                {
                    decimal roundedValue = Math.Round(GetConvertedValue(Obj.AimForToday).Value, Metadata.Precision, MidpointRounding.AwayFromZero);
                    value = GetOriginalValue(roundedValue);
                }
                else if (Obj.AimForTodayMin.HasValue && Obj.AimForTodayMax.HasValue)
                {
                    decimal roundeMinValue = Math.Round(GetConvertedValue(Obj.AimForTodayMin).Value, Metadata.Precision, MidpointRounding.AwayFromZero);
                    decimal roundeMaxValue = Math.Round(GetConvertedValue(Obj.AimForTodayMax).Value, Metadata.Precision, MidpointRounding.AwayFromZero);

                    decimal fValue = Math.Round((roundeMinValue + roundeMaxValue) / 2, Metadata.Precision, MidpointRounding.AwayFromZero);

                    value = GetOriginalValue(fValue);
                }
            }

            return value;
        }

        /// <summary>
        /// Null and zero come back unchanged, without touching the unit. Any other value goes
        /// through Metadata.Unit, so Initialize must already have set the unit.
        /// </summary>
        protected virtual decimal? GetOriginalValue(decimal? convertedValue)
        {
            decimal? value = convertedValue;
            if (convertedValue.HasValue && convertedValue != 0)
            {
                value = Metadata.Unit.GetOriginalValue(value.Value);
            }

            return value;
        }

        /// <summary>
        /// Null stays null. If no unit has been set yet, the value passes through unconverted.
        /// </summary>
        protected decimal? GetConvertedValue(decimal? value)
        {
            decimal? displayValue = value;

            if (value.HasValue && Metadata.Unit != null)
            {
                displayValue = Metadata.Unit.GetConvertedValue(value.Value);
            }

            return displayValue;
        }

        /// <summary>
        /// Returns "-" whenever the whole target is empty, whatever value is passed in. Otherwise
        /// it formats the converted value at the metadata precision, and a null value formats as
        /// zero.
        /// </summary>
        protected string GetConvertedNumericDisplayValue(decimal? value)
        {
            string strDisplay = string.Empty;
            if (IsEmptyValue())
            {
                return "-";
            }
            else
            {
                strDisplay = DisplayDataHelper.GetNumberDisplayValue(GetConvertedValue(value).GetValueOrDefault(), Metadata.Precision);
            }

            return strDisplay;
        }

        /// <summary>
        /// A single target shows as "value symbol" and a range as "min symbol - max symbol". The
        /// symbol comes from Metadata.Unit, which Initialize sets.
        /// </summary>
        public override string GetDisplay()
        {
            string strDisplay = "-";

            if (!IsEmptyValue())
            {
                if (Obj.AimForToday.HasValue)
                {
                    strDisplay = string.Format("{0} {1}"
                         , GetConvertedNumericDisplayValue(Obj.AimForToday)
                         , Metadata.Unit.Symbol);
                }
                else
                {
                    strDisplay = string.Format("{0} {1} - {2} {3}"
                        , GetConvertedNumericDisplayValue(Obj.AimForTodayMin)
                        , Metadata.Unit.Symbol
                        , GetConvertedNumericDisplayValue(Obj.AimForTodayMax)
                        , Metadata.Unit.Symbol);
                }
            }

            return strDisplay;
        }
        #endregion
    }
}
