/*
 * Defines inches of water as a pressure unit in the Pascal category; the constructor adds only the
 * US system.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class InchesOfWater : BaseUnit
    {
        public InchesOfWater()
        {
            Id = "Inches of water (inAq)";
            Category = "Pascal";
            Name = "Inches of water";
            Direction = UnitDirection.Right;
            
            Symbol = "inAq";
            // One inAq is 249.088957 times the Pascal factor of 1.
            FactorToBase = 249.088957m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
