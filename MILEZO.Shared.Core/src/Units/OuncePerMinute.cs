using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class OuncePerMinute : BaseUnit
    {
        public OuncePerMinute()
        {
            Id = "OuncePerMinute (oz/min)";
            // The Category string here is "KilogramPerSecond", the same one used by
            // the other mass-flow units.
            Category = "KilogramPerSecond";
            Name = "Ounces per second";
            Direction = UnitDirection.Right;
            Symbol = "oz/min";
            FactorToBase = 0.00047249205m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
