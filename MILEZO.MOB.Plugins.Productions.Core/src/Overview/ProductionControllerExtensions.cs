/*
 * Turns nullable decimal values, singly or as a range, into display text for a unit. Each value is
 * first converted by the unit and then formatted to the requested precision with
 * DisplayDataHelper. The unit symbol is added before or after the number, depending on the unit's
 * direction, unless the symbol is empty or hideSymbol is set. A missing value gives "-".
 */
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public static class ProductionControllerExtensions
    {
        /// <summary>
        /// If the formatted number is "12", a Left-direction symbol S gives "S 12" and any other
        /// direction gives "12 S". A null value gives "-".
        /// </summary>
        public static string GetDisplayValue(this IProductionController controller, IUnit unit, decimal? value, int precision = 0, bool hideSymbol = false)
        {
            if (value.HasValue)
            {
                var convertedValue = unit.GetConvertedValue(value.Value);
                var convertedDisplayValue = DisplayDataHelper.GetNumberDisplayValue(convertedValue, precision);
                // The symbol is added only when it is non-empty and not hidden, so an empty symbol
                // never leaves a stray space.
                if (!string.IsNullOrEmpty(unit.Symbol) && !hideSymbol)
                {
                    if (unit.Direction == UnitDirection.Left)
                    {
                        convertedDisplayValue = $"{unit.Symbol} {convertedDisplayValue}";
                    }
                    else
                    {
                        convertedDisplayValue = $"{convertedDisplayValue} {unit.Symbol}";
                    }
                }

                return convertedDisplayValue;
            }

            return "-";
        }

        /// <summary>
        /// Both ends must be present: if either is null the result is "-", even when the other end
        /// has a value.
        /// </summary>
        public static string GetDisplayValueRange(this IProductionController controller, IUnit unit, decimal? value1, decimal? value2, int precision = 0, bool hideSymbol = false)
        {
            if (value1.HasValue && value2.HasValue)
            {
                // Equal ends fall back to the single-value form, so the text reads "5" rather than
                // "5 - 5".
                if (value1 == value2)
                {
                    return GetDisplayValue(controller, unit, value1, precision, hideSymbol);
                }

                var convertedValue1 = unit.GetConvertedValue(value1.Value);
                var convertedValue2 = unit.GetConvertedValue(value2.Value);
                var convertedDisplayValue1 = DisplayDataHelper.GetNumberDisplayValue(convertedValue1, precision);
                var convertedDisplayValue2 = DisplayDataHelper.GetNumberDisplayValue(convertedValue2, precision);
                // The symbol appears once for the whole range, for example "S 1 - 2" or "1 - 2 S",
                // not once for each end.
                if (!string.IsNullOrEmpty(unit.Symbol) && !hideSymbol)
                {
                    if (unit.Direction == UnitDirection.Left)
                    {
                        return $"{unit.Symbol} {convertedDisplayValue1} - {convertedDisplayValue2}";
                    }
                    else
                    {
                        return $"{convertedDisplayValue1} - {convertedDisplayValue2} {unit.Symbol}";
                    }
                }

                return $"{convertedDisplayValue1} - {convertedDisplayValue2}";
            }

            return "-";
        }
    }
}
