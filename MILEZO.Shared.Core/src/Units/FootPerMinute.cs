/*
 * Defines feet per minute as a speed unit in the MetrePerSecond category for US and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class FootPerMinute : BaseUnit
    {
        public FootPerMinute()
        {
            Id = "FootPerMinute (ft/min)";
            Category = "MetrePerSecond";
            Name = "Foot per minute";
            Direction = UnitDirection.Right;

            Symbol = "ft/min";
            // 0.00508 is the foot's 0.3048 divided by 60 seconds.
            FactorToBase = 0.00508m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
