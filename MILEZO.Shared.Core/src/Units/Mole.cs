/*
 * Defines the mole as a unit of its own Mole category, with factor 1 and no offset, for metric,
 * US, scientific and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Mole : BaseUnit
    {
        public Mole()
        {
            Id = "Mole (mol)";
            Category = "Mole";
            Name = "Mole";
            Direction = UnitDirection.Right;

            Symbol = "mol";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
