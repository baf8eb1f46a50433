using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class OuncePerMinute : BaseUnit
    {
        public OuncePerMinute()
        {
            Id = "OuncePerMinute (oz/min)";
            // The Category string here is "KilogramPerMinute", not the "KilogramPerSecond" used by
            // the other mass-flow units.
            Category = "KilogramPerMinute";
            Name = "Ounces per second";
            Direction = UnitDirection.Right;
            Symbol = "oz/min";
            FactorToBase = 0.028349523m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
