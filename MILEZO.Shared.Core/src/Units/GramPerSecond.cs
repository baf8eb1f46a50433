/*
 * Registers grams per second as a mass-flow unit in the "KilogramPerSecond" category for the
 * Metric and Scientific systems. Its factor is 0.001, the same as Gram's kg factor, because both
 * sides are per second.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class GramPerSecond : BaseUnit
    {
        public GramPerSecond()
        {
            Id = "GramPerSecond (g/s)";
            Category = "KilogramPerSecond";
            Name = "Grams per second";
            Direction = UnitDirection.Right;
            Symbol = "g/s";
            // One g/s is 0.001 kg/s, so 250 g/s converts to 0.25 kg/s.
            FactorToBase = (decimal)0.001;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
