/*
 * Defines inches per second as a speed unit in the MetrePerSecond category for US and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class InchPerSecond : BaseUnit
    {
        public InchPerSecond()
        {
            Id = "InchPerSecond (in/s)";
            Category = "MetrePerSecond";
            Name = "Inch per second";
            Direction = UnitDirection.Right;
            
            Symbol = "in/s";
            // This equals the Inch factor 0.0254 because the time part is one second, so 100 in/s
            // match 2.54 m/s.
            FactorToBase = 0.0254m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
