/*
 * Registers joules per pound in the "JoulePerKilogram" category for the US system only, with no
 * offset. For example, 100 J/lb × 2.20462262184878 gives about 220.462 J/kg.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class JoulePerPound : BaseUnit
    {
        public JoulePerPound()
        {
            Id = "JoulePerPound (J/lb)";
            Category = "JoulePerKilogram";
            Name = "Joules per pound";
            Direction = UnitDirection.Right;
            Symbol = "J/lb";
            // Dividing by a pound rather than a kilogram multiplies by 1/0.45359237 ≈
            // 2.20462262184878.
            FactorToBase = 2.20462262184878m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
