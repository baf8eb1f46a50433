/*
 * Defines pound-force as a Newton-category unit for US and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class PoundForce : BaseUnit
    {
        public PoundForce()
        {
            Id = "PoundForce (lbf)";
            Category = "Newton";
            Name = "Pound force";
            Direction = UnitDirection.Right;
            
            Symbol = "lbf";
            // 4.4482216152605 is 0.45359237 kg, one pound of mass, times standard gravity of
            // 9.80665.
            FactorToBase = 4.4482216152605m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
