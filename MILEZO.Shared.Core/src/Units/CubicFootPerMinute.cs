/*
 * Registers cubic feet per minute as a flow unit in the "CubicMetrePerSecond" category for the US
 * and Imperial systems, with no offset. For example, 60 ft³/min × 0.0004719474432 gives
 * 0.028316846592 m³/s, one ft³/s.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class CubicFootPerMinute : BaseUnit
    {
        public CubicFootPerMinute()
        {
            Id = "CubicFootPerMinute (ft³/min)";
            Category = "CubicMetrePerSecond";
            Name = "Cubicfeet per minute";
            Direction = UnitDirection.Right;
            Symbol = "ft³/min";
            // One ft³ is 0.028316846592 m³. Divided by 60 seconds per minute, that gives
            // 0.0004719474432 m³/s.
            FactorToBase = 0.0004719474432m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
