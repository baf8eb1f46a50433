/*
 * Formats an optional decimal for display: the value is converted through the unit, rounded to the
 * given precision, and joined to the unit symbol on the side the unit asks for.
 */
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Productions.Core.GridView
{
    public static class GridViewControllerExtensions
    {
        public static string GetDisplayValue(this IGridViewController controller, IUnit unit, decimal? value, int precision = 0, bool hideSymbol = false)
        {
            if (value != null)
            {
                string str = DisplayDataHelper.GetNumberDisplayValue(unit.GetConvertedValue(value.Value), precision);
                // No symbol is added when the unit has none or hideSymbol is set.
                if (!string.IsNullOrEmpty(unit.Symbol) && !hideSymbol)
                {
                    // Left units put the symbol before the number, for example "$ 12";
                    // others put it after, for example "12 g".
                    if (unit.Direction == UnitDirection.Left)
                    {
                        str = $"{unit.Symbol} {str}";
                    }
                    else
                    {
                        str = $"{str} {unit.Symbol}";
                    }
                }

                return str;
            }
            // A null value shows as a dash, with no unit conversion and no symbol.
            return "-";
        }
    }
}
