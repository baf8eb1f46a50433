/*
 * Defines /min in the Hertz category with factor 0.0166666666666667 against Hertz's 1, zero
 * offset, and membership in Metric, Us and Imperial, leaving it out of Scientific unlike Hertz.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class PerMinute : BaseUnit
    {
        public PerMinute()
        {
            Id = "PerMinute (/min)";
            Category = "Hertz";
            Name = "Per minute";
            Direction = UnitDirection.Right;
            Symbol = "/min";
            FactorToBase = 0.0166666666666667m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
