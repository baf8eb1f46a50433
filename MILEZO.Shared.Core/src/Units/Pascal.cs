/*
 * Defines the pascal for metric, US, scientific and imperial systems; its factor of 1 is the
 * reference of the Pascal category, where Kilopascal uses 1000 and InchesOfWater uses 249.088957.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Pascal : BaseUnit
    {
        public Pascal() 
        {
            Id = "Pascal (Pa)";
            Category = "Pascal";
            Name = "Pascal";
            Direction = UnitDirection.Right;
            
            Symbol = "Pa";
            FactorToBase = 1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
