/*
 * Defines the inch as a length unit in the Metre category for US and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Inch : BaseUnit
    {
        public Inch()
        {
            Id = "Inch (in)";
            Category = "Metre";
            Name = "Inch";
            Direction = UnitDirection.Right;
            
            Symbol = "in";
            // 0.0254 is the Foot factor 0.3048 divided by 12.
            FactorToBase = 0.0254m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
