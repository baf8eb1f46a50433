/*
 * Registers megajoules per kilogram in the "JoulePerKilogram" category for the Metric and
 * Scientific systems, with no offset. Its factor is 10⁶ times that of the J/kg base.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class MegaJoulePerKilogram : BaseUnit
    {
        public MegaJoulePerKilogram()
        {
            Id = "MegaJoulePerKilogram (MJ/kg)";
            Category = "JoulePerKilogram";
            Name = "Megajoules per kilogram";
            Direction = UnitDirection.Right;
            Symbol = "MJ/kg";
            // One MJ/kg is 10⁶ J/kg, so 42 MJ/kg converts to 42,000,000 J/kg.
            FactorToBase = (decimal)1000000;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
