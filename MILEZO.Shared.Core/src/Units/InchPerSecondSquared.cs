/*
 * Defines inches per second squared as an acceleration unit in the MetrePerSecondSquared category
 * for US and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class InchPerSecondSquared : BaseUnit
    {
        public InchPerSecondSquared()
        {
            Id = "InchPerSecondSquared (in/s²)";
            Category = "MetrePerSecondSquared";
            Name = "Inch per second squared";
            Direction = UnitDirection.Right;
            
            Symbol = "in/s²";
            // This reuses the inch's 0.0254 because the time part stays in seconds, measured
            // against MetrePerSecondSquared's factor of 1.
            FactorToBase = 0.0254m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
