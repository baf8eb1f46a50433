/*
 * Defines degrees as an angle unit in the Radian category for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Degrees : BaseUnit
    {
        public Degrees()
        {
            Id = "Degrees (°)";
            Category = "Radian";
            Name = "Degrees";
            Direction = UnitDirection.Right;

            Symbol = "°";
            // 0.0174532925199433 is π / 180 to 16 decimal places, so 180 degrees match π radians.
            FactorToBase = 0.0174532925199433m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
