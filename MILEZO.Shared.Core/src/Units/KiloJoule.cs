/*
 * Registers the kilojoule in the "Joule" category with factor 1000 and no offset. It is listed
 * under all four unit systems, while WattHour, KiloWattHour, Calorie and Kilocalorie leave out
 * Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class KiloJoule : BaseUnit
    {
        public KiloJoule()
        {
            Id = "KiloJoule (kJ)";
            Category = "Joule";
            Name = "KiloJoule";
            Direction = UnitDirection.Right;
            Symbol = "kJ";
            // One kJ is 1000 J, so 3.6 kJ converts to 3600 J, one watt hour.
            FactorToBase = 1000M;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
