/*
 * Defines metres per second for metric and scientific systems; its factor of 1 is the reference
 * that the other MetrePerSecond-category units scale against, such as MilesPerHour at 0.44704.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MetrePerSecond : BaseUnit
    {
        public MetrePerSecond()
        {
            Id = "MetrePerSecond (m/s)";
            Category = "MetrePerSecond";
            Name = "Metre per second";
            Direction = UnitDirection.Right;
            
            Symbol = "m/s";
            FactorToBase = 1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
