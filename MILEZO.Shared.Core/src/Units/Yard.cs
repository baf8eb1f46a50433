using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Defines the yard as a length unit in the Metre category for US and imperial systems.
    /// </summary>
    public class Yard : BaseUnit
    {
        public Yard()
        {
            Id = "Yard (yd)";
            Category = "Metre";
            Name = "Yard";
            Direction = UnitDirection.Right;
            
            Symbol = "yd";
            // 0.9144 is three times the Foot factor of 0.3048.
            FactorToBase = 0.9144m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
