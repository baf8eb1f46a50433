/*
 * Defines the decimetre as a metric length unit in the Metre category.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Decimetre : BaseUnit
    {
        public Decimetre()
        {
            Id = "Decimetre (dm)";
            Category = "Metre";
            Name = "Decimetre";
            Direction = UnitDirection.Right;
            
            Symbol = "dm";
            // One tenth of Metre's factor 1, so 10 dm match 1 m.
            FactorToBase = 0.1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
