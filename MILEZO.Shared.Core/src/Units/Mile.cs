/*
 * Defines the mile as a length unit in the Metre category for US and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Mile : BaseUnit
    {
        public Mile()
        {
            Id = "Mile (mile)";
            Category = "Metre";
            Name = "Mile";
            Direction = UnitDirection.Right;
            
            Symbol = "mile";
            // 1609.344 is 5280 feet times the Foot factor of 0.3048.
            FactorToBase = 1609.344m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
