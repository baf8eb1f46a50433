/*
 * Defines the ounce in the Kilogram category with factor 0.028349523 against Kilogram's 1, zero
 * offset, for Us and Imperial; OuncePerSecond reuses this factor for flow.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Ounce : BaseUnit
    {
        public Ounce()
        {
            Id = "Ounce (oz)";
            Category = "Kilogram";
            Name = "Ounce";
            Direction = UnitDirection.Right;
            Symbol = "oz";
            FactorToBase = 0.028349523m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
