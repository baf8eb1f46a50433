/*
 * Defines the metre for metric and scientific systems; its factor of 1 makes it the reference that
 * the other Metre-category units scale against, such as Foot at 0.3048.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Metre : BaseUnit
    {
        public Metre()
        {
            Id = "Metre (m)";
            Category = "Metre";
            Name = "Metre";
            Direction = UnitDirection.Right;
            
            Symbol = "m";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
