/*
 * Defines the radian for metric, US, scientific and imperial systems; its factor of 1 is the
 * reference of the Radian category, where Degrees uses π/180.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Radian : BaseUnit
    {
        public Radian()
        {
            Id = "Radian (rad)";
            Category = "Radian";
            Name = "Radian";
            Direction = UnitDirection.Right;

            Symbol = "rad";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
