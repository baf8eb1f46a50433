/*
 * Registers the kilowatt hour in the "Joule" category for the Metric, US and Imperial systems, but
 * not Scientific, with no offset. For example, 2 kWh × 3,600,000 gives 7,200,000 J.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class KiloWattHour : BaseUnit
    {
        public KiloWattHour()
        {
            Id = "KiloWattHour (kWh)";
            Category = "Joule";
            Name = "KiloWattHour";
            Direction = UnitDirection.Right;
            Symbol = "kWh";
            // One kWh is 1000 W × 3600 s = 3,600,000 J, which is 1000 times WattHour's factor.
            FactorToBase = 3600000M;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
