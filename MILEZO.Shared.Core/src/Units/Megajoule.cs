/*
 * Registers the megajoule in the "Joule" category with no offset, listed under all four unit
 * systems. Its factor is 1000 times KiloJoule's factor.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Megajoule : BaseUnit
    {
        public Megajoule()
        {
            Id = "MegaJoule (MJ)";
            Category = "Joule";
            Name = "Megajoule";
            Direction = UnitDirection.Right;
            Symbol = "MJ";
            // One MJ is 10⁶ J, so 3.6 MJ equals 3,600,000 J, one kilowatt hour.
            FactorToBase = 1000000;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
