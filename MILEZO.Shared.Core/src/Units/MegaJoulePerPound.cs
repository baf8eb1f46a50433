/*
 * Registers megajoules per pound in the "JoulePerKilogram" category for the US system only, with
 * no offset. Its factor is exactly 10⁶ times JoulePerPound's factor.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class MegaJoulePerPound : BaseUnit
    {
        public MegaJoulePerPound()
        {
            Id = "MegaJoulePerPound (MJ/lb)";
            Category = "JoulePerKilogram";
            Name = "Megajoules per pound";
            Direction = UnitDirection.Right;
            Symbol = "MJ/lb";
            // 10⁶ × 2.20462262184878 gives 2,204,622.62184878 J/kg per MJ/lb.
            FactorToBase = 2204622.62184878m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
