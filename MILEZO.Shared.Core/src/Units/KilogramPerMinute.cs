/*
 * Registers kilograms per minute in the "KilogramPerSecond" mass-flow category for the Metric and
 * Scientific systems, with no offset. For example, 30 kg/min × 0.0166666666666667 gives
 * 0.500000000000001 kg/s, a small rounding excess.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class KilogramPerMinute : BaseUnit
    {
        public KilogramPerMinute()
        {
            Id = "KilogramPerMinute (kg/min)";
            Category = "KilogramPerSecond";
            Name = "Kilogram per minute";
            Direction = UnitDirection.Right;
            Symbol = "kg/min";
            // 1/60 is rounded to 16 decimals, so 60 kg/min gives 1.000000000000002 kg/s.
            FactorToBase = 0.0166666666666667m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
