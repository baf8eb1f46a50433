/*
 * Defines the dram in the Kilogram category with factor 0.001771845 against Kilogram's 1, zero
 * offset, and Imperial as its only system.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Dram : BaseUnit
    {
        public Dram()
        {
            Id = "Dram (dr)";
            Category = "Kilogram";
            Name = "Dram";
            Direction = UnitDirection.Right;
            Symbol = "dr";
            FactorToBase = 0.001771845m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
