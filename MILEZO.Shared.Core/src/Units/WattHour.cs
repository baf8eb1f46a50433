/*
 * Defines Wh in the Joule category with factor 3600, 3600 times Joule's 1, with zero offset and
 * support in Metric, Us and Imperial, leaving it out of Scientific, unlike Joule.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class WattHour : BaseUnit
    {
        public WattHour()
        {
            Id = "WattHour (Wh)";
            Category = "Joule";
            Name = "Watt hour";
            Direction = UnitDirection.Right;
            Symbol = "Wh";
            FactorToBase = 3600M;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
