/*
 * Registers the foot-candle as an illuminance unit in the "Lux" category for the US and Imperial
 * systems, with a zero offset. For example, 10 fc × 10.7639104167 gives 107.639104167 lux.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class FootCandle : BaseUnit
    {
        public FootCandle()
        {
            Id = "foot-candle (fc)";
            Category = "Lux";
            Name = "foot-candle";
            Direction = UnitDirection.Right;
            Symbol = "fc";
            // One foot-candle is one lumen per square foot: 1 / 0.09290304 m² ≈ 10.7639104167 lux.
            FactorToBase = 10.7639104167m;
            OffsetToBase = decimal.Zero;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
