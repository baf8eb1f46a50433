/*
 * Registers the pound as a mass unit in the "Kilogram" category for the US and Imperial systems.
 * PoundPerSecond reuses the same 0.45359237 factor for the per-second mass flow.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Pound : BaseUnit
    {
        public Pound()
        {
            Id = "Pound (lb)";
            Category = "Kilogram";
            Name = "Pound";
            Direction = UnitDirection.Right;
            Symbol = "lb";
            // One pound is exactly 0.45359237 kg, so 10 lb converts to 4.5359237 kg.
            FactorToBase = (decimal)0.45359237;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
