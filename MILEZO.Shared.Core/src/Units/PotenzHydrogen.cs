/*
 * Defines pH as a unit of its own pH category, with factor 1 and no offset, for metric, US,
 * scientific and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class PotenzHydrogen : BaseUnit
    {
        public PotenzHydrogen()
        {
            Id = "pH (pH)";
            Category = "pH";
            Name = "pH";
            Direction = UnitDirection.Right;

            Symbol = "pH";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
