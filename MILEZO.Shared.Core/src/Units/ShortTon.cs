/*
 * Registers the short ton in the "Kilogram" category for the US system only, while LongTon is
 * listed under both US and Imperial. One short ton is 2000 lb.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class ShortTon : BaseUnit
    {
        public ShortTon()
        {
            Id = "Short Ton (S/T)";
            Category = "Kilogram";
            Name = "Short Ton";
            Direction = UnitDirection.Right;
            Symbol = "tn. sh.";
            // One short ton is 2000 lb × 0.45359237 kg = 907.18474 kg.
            FactorToBase = (decimal)907.18474;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
