/*
 * Registers the long ton as a mass unit in the "Kilogram" category for the US and Imperial
 * systems. Its Symbol "tn. l." differs from the "L/T" shown in its Id.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class LongTon : BaseUnit
    {
        public LongTon()
        {
            Id = "Long Ton (L/T)";
            Category = "Kilogram";
            Name = "Long Ton";
            Direction = UnitDirection.Right;
            Symbol = "tn. l.";
            // One long ton is 2240 lb × 0.45359237 kg = 1016.0469088 kg.
            FactorToBase = 1016.0469088m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
