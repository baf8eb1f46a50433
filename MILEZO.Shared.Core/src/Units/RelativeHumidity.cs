/*
 * Defines relative humidity as a Relation-category ratio for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class RelativeHumidity : BaseUnit
    {
        public RelativeHumidity()
        {
            Id = "RelativeHumidity (%RH)";
            Category = "Relation";
            Name = "Relative humidity";
            Direction = UnitDirection.Right;

            Symbol = "%RH";
            // This is the same 0.01 as Percent, so 45 %RH match 0.45 against SimpleRelation's
            // factor of 1.
            FactorToBase = 0.01m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
