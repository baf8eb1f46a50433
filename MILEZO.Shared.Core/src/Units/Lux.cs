/*
 * Defines lux as a unit of its own Lux category, with factor 1 and no offset, for metric, US,
 * scientific and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Lux : BaseUnit
    {
        public Lux()
        {
            Id = "Lux (lx)";
            Category = "Lux";
            Name = "Lux";
            Direction = UnitDirection.Right;

            Symbol = "lx";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
