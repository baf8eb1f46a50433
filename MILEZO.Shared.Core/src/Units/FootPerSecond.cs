/*
 * Defines feet per second as a speed unit in the MetrePerSecond category for US and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class FootPerSecond : BaseUnit
    {
        public FootPerSecond()
        {
            Id = "FootPerSecond (ft/s)";
            Category = "MetrePerSecond";
            Name = "Foot per second";
            Direction = UnitDirection.Right;

            Symbol = "ft/s";
            // This is the same 0.3048 as the Foot unit, since the time part is already one second.
            FactorToBase = 0.3048m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
