/*
 * Defines miles per hour as a speed unit in the MetrePerSecond category for US and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MilesPerHour : BaseUnit
    {
        public MilesPerHour()
        {
            Id = "MilesPerHour (mp/h)";
            Category = "MetrePerSecond";
            Name = "Miles per hour";
            Direction = UnitDirection.Right;
            
            Symbol = "mp/h";
            // The Mile factor 1609.344 divided by 3600 seconds gives 0.44704.
            FactorToBase = 0.44704m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
