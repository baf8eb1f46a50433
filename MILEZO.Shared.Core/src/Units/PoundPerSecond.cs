/*
 * Defines lb/s in the KilogramPerSecond category with factor 0.45359237 against
 * KilogramPerSecond's 1, with zero offset and support in Us and Imperial but not Metric or
 * Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class PoundPerSecond : BaseUnit
    {
        public PoundPerSecond()
        {
            Id = "PoundPerSecond (lb/s)";
            Category = "KilogramPerSecond";
            Name = "Pound per second";
            Direction = UnitDirection.Right;
            Symbol = "lb/s";
            FactorToBase = 0.45359237m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
