/*
 * Defines inches per cubic second as a unit in the MetrePerCubicSecond category for US and
 * imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class InchesPerCubicSecond : BaseUnit
    {
        public InchesPerCubicSecond()
        {
            Id = "InchesPerCubicSecond (in/s³)";
            Category = "MetrePerCubicSecond";
            Name = "Inches per cubic second";
            Direction = UnitDirection.Right;
            
            Symbol = "in/s³";
            // This reuses the inch's 0.0254 because the time part stays in seconds, measured
            // against MetrePerCubicSecond's factor of 1.
            FactorToBase = 0.0254m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
