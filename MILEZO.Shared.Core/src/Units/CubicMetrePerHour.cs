/*
 * Registers cubic metres per hour in the "CubicMetrePerSecond" category for the Metric and
 * Scientific systems, with no offset. Its factor is the base factor 1 divided by 3600, so 7200
 * m³/h gives about 2 m³/s.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class CubicMetrePerHour : BaseUnit
    {
        public CubicMetrePerHour()
        {
            Id = "CubicMetrePerHour (m³/h)";
            Category = "CubicMetrePerSecond";
            Name = "Cubicmetres per hour";
            Direction = UnitDirection.Right;
            Symbol = "m³/h";
            // 1/3600 is rounded to 18 decimals. 3600 m³/h therefore converts to about
            // 1.0000000000000008 m³/s, not exactly 1.
            FactorToBase = 0.000277777777777778m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
