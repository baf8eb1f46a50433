/*
 * Defines the light-year as a length unit in the Metre category; the constructor adds only the
 * scientific system.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Lightyear : BaseUnit
    {
        public Lightyear()
        {
            Id = "Lightyear (ly)";
            Category = "Metre";
            Name = "Lightyear";
            Direction = UnitDirection.Right;
            
            Symbol = "ly";
            // 9460730472580800 is the speed of light, 299792458 m/s, times 31557600 s, which is
            // the Year factor.
            FactorToBase = 9460730472580800m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
