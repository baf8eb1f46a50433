/*
 * Defines kilometres per hour as a metric speed unit in the MetrePerSecond category.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class KilometrePerHour : BaseUnit
    {
        public KilometrePerHour()
        {
            Id = "KilometrePerHour (km/h)";
            Category = "MetrePerSecond";
            Name = "Kilometre per hour";
            Direction = UnitDirection.Right;
            
            Symbol = "km/h";
            // 1000 m over 3600 s reduces to 1/3.6, about 0.27778, computed by decimal division at
            // construction.
            FactorToBase = 1m / 3.6m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
