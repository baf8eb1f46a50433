/*
 * Defines metres per second squared for metric and scientific systems; its factor of 1 is the
 * reference of its category, where GravityForce uses 9.80665 and InchPerSecondSquared uses 0.0254.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MetrePerSecondSquared : BaseUnit
    {
        public MetrePerSecondSquared()
        {
            Id = "MetrePerSecondSquared (m/s²)";
            Category = "MetrePerSecondSquared";
            Name = "Metre per second squared";
            Direction = UnitDirection.Right;
            
            Symbol = "m/s²";
            FactorToBase = 1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
