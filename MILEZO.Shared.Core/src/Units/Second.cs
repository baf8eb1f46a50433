/*
 * Defines the second for metric, US, scientific and imperial systems; its factor of 1 is the
 * reference of the Second category, from Picosecond at 10⁻¹² up to Year at 31557600.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Second : BaseUnit
    {
        public Second()
        {
            Id = "Second (s)";
            Category = "Second";
            Name = "Second";
            Direction = UnitDirection.Right;
            
            Symbol = "s";
            FactorToBase = 1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
