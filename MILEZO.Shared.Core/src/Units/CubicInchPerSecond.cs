/*
 * Defines the in³/s unit in the CubicMetrePerSecond category with factor 0.000016387064 against
 * that category's factor-1 unit, zero offset, and support in the Us and Imperial systems only.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class CubicInchPerSecond : BaseUnit
    {
        public CubicInchPerSecond()
        {
            Id = "CubicInchPerSecond (in³/s)";
            Category = "CubicMetrePerSecond";
            Name = "Cubicinch per second";
            Direction = UnitDirection.Right;
            Symbol = "in³/s";
            FactorToBase = 0.000016387064m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
