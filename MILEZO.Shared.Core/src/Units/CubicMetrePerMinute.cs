/*
 * Registers cubic metres per minute in the "CubicMetrePerSecond" category for the Metric and
 * Scientific systems, with no offset. Its factor is the base factor 1 divided by 60, so 30 m³/min
 * gives about 0.5 m³/s.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class CubicMetrePerMinute : BaseUnit
    {
        public CubicMetrePerMinute()
        {
            Id = "CubicMetrePerMinute (m³/min)";
            Category = "CubicMetrePerSecond";
            Name = "Cubicmetres per minute";
            Direction = UnitDirection.Right;
            Symbol = "m³/min";
            // 1/60 is rounded to 16 decimals. 60 m³/min therefore converts to 1.000000000000002
            // m³/s, not exactly 1.
            FactorToBase = 0.0166666666666667m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
