/*
 * Registers cubic feet per hour as a flow unit in the "CubicMetrePerSecond" category for the US
 * and Imperial systems, with no offset. For example, 3600 ft³/h × 0.00000786579072 gives
 * 0.028316846592 m³/s, one ft³/s.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class CubicFootPerHour : BaseUnit
    {
        public CubicFootPerHour()
        {
            Id = "CubicFootPerHour (ft³/h)";
            Category = "CubicMetrePerSecond";
            Name = "Cubicfeet per hour";
            Direction = UnitDirection.Right;
            Symbol = "ft³/h";
            // One ft³ is 0.028316846592 m³. Divided by 3600 seconds per hour, that gives
            // 0.00000786579072 m³/s.
            FactorToBase = 0.00000786579072m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
