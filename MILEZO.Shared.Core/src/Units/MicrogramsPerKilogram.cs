/*
 * Defines micrograms per kilogram as a Relation-category ratio for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MicrogramsPerKilogram : BaseUnit
    {
        public MicrogramsPerKilogram()
        {
            Id = "MicrogramsPerKilogram (µg/kg)";
            Category = "Relation";
            Name = "Micrograms per kilogram";
            Direction = UnitDirection.Right;

            Symbol = "µg/kg";
            // 1 µg over the 10⁹ µg in a kilogram gives 0.000000001, the same factor as
            // PartsPerBillion.
            FactorToBase = 0.000000001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
