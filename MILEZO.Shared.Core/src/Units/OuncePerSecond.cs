/*
 * Defines oz/s in the KilogramPerSecond category with factor 0.028349523, the same as Ounce's mass
 * factor, with zero offset and support in the Us and Imperial unit systems.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class OuncePerSecond : BaseUnit
    {
        public OuncePerSecond()
        {
            Id = "OuncePerSecond (oz/s)";
            Category = "KilogramPerSecond";
            Name = "Ounces per second";
            Direction = UnitDirection.Right;
            Symbol = "oz/s";
            FactorToBase = 0.028349523m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
