/*
 * Registers pounds per minute in the "KilogramPerSecond" category for the US and Imperial systems.
 * Because of the cut, 60 lb/min × 0.00755987283333333 gives 0.4535923699999998 kg/s, slightly
 * under one lb/s.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class PoundPerMinute : BaseUnit
    {
        public PoundPerMinute()
        {
            Id = "PoundPerMinute (lb/min)";
            Category = "KilogramPerSecond";
            Name = "Pound per minute";
            Direction = UnitDirection.Right;
            Symbol = "lb/min";
            // 0.45359237 kg / 60 s = 0.00755987283333333 kg/s, with the repeating digits cut at 17
            // decimals.
            FactorToBase = 0.00755987283333333m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
