/*
 * Registers the milligram as a mass unit in the "Kilogram" category for the Metric and Scientific
 * systems, with no offset. Its factor is 1000 times Microgram's factor.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Milligram : BaseUnit
    {
        public Milligram()
        {
            Id = "Milligram (mg)";
            Category = "Kilogram";
            Name = "Milligram";
            Direction = UnitDirection.Right;
            Symbol = "mg";
            // One mg is 10⁻⁶ kg, so 250 mg converts to 0.00025 kg.
            FactorToBase = (decimal)0.000001;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
