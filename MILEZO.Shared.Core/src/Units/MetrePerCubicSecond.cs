/*
 * Defines metres per cubic second for metric and scientific systems; its factor of 1 makes it the
 * reference of the MetrePerCubicSecond category, where InchesPerCubicSecond uses 0.0254.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MetrePerCubicSecond : BaseUnit
    {
        public MetrePerCubicSecond()
        {
            Id = "MetrePerCubicSecond (m/s³)";
            Category = "MetrePerCubicSecond";
            Name = "Metre per cubic second";
            Direction = UnitDirection.Right;
            
            Symbol = "m/s³";
            FactorToBase = 1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
