/*
 * Defines the kilopascal as a pressure unit in the Pascal category for metric, US, scientific and
 * imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Kilopascal : BaseUnit
    {
        public Kilopascal() 
        {
            Id = "Kilopascal (kPa)";
            Category = "Pascal";
            Name = "Kilopascal";
            Direction = UnitDirection.Right;
            
            Symbol = "kPa";
            // This is 1000 times the Pascal factor 1, so 101.325 kPa match 101325 Pa.
            FactorToBase = 1000m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
