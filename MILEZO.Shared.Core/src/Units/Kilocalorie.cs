/*
 * Registers the kilocalorie in the "Joule" category for the Metric, US and Imperial systems, but
 * not Scientific, with no offset. For example, 2.5 kcal × 4186 gives 10,465 J.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Kilocalorie : BaseUnit
    {
        public Kilocalorie()
        {
            Id = "KiloCalorie (kcal)";
            Category = "Joule";
            Name = "Kilocalorie";
            Direction = UnitDirection.Right;
            Symbol = "kcal";
            // One kcal is 1000 × 4.186 J = 4186 J, consistent with Calorie's factor.
            FactorToBase = 4186;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
