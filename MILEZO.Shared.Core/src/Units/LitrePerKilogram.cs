/*
 * Defines litres per kilogram as a unit in the MilliLitrePerKilogram category for metric and
 * scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class LitrePerKilogram : BaseUnit
    {
        public LitrePerKilogram()
        {
            Id = "LitrePerKilogram (l/kg)";
            Category = "MilliLitrePerKilogram";
            Name = "Litre per kilogram";
            Direction = UnitDirection.Right;
            
            Symbol = "l/kg";
            // This is 1000 times MilliLitrePerKilogram's factor 1, since a litre holds 1000
            // millilitres, so 0.5 l/kg match 500 ml/kg.
            FactorToBase = 1000m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
