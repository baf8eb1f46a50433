/*
 * Defines the foot as a length unit in the Metre category for US and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Foot : BaseUnit
    {
        public Foot()
        {
            Id = "Foot (ft)";
            Category = "Metre";
            Name = "Foot";
            Direction = UnitDirection.Right;
            
            Symbol = "ft";
            // 0.3048 is the exact length of one foot in metres, so 10 ft match 3.048 m.
            FactorToBase = 0.3048m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
