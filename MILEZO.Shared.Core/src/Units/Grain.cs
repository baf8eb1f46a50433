/*
 * Defines the grain in the Kilogram category with factor 0.00006479891 relative to Kilogram's 1,
 * no offset, and Imperial as its sole unit system.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Grain : BaseUnit
    {
        public Grain()
        {
            Id = "Grain (gr)";
            Category = "Kilogram";
            Name = "Grain";
            Direction = UnitDirection.Right;
            Symbol = "gr";
            FactorToBase = 0.00006479891m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
