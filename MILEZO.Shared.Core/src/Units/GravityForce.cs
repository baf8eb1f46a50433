/*
 * Defines g as an acceleration unit in the MetrePerSecondSquared category for metric, US and
 * scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class GravityForce : BaseUnit
    {
        public GravityForce()
        {
            Id = "GForce (g)";
            Category = "MetrePerSecondSquared";
            Name = "GForce";
            Direction = UnitDirection.Right;
            
            Symbol = "g";
            // 9.80665 is standard gravity in metres per second squared, measured against
            // MetrePerSecondSquared's factor of 1.
            FactorToBase = 9.80665m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
