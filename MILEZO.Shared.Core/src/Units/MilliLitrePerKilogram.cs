/*
 * Defines millilitres per kilogram for metric and scientific systems; its factor of 1 makes it the
 * reference of the MilliLitrePerKilogram category, where LitrePerKilogram uses 1000.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MilliLitrePerKilogram : BaseUnit
    {
        public MilliLitrePerKilogram()
        {
            Id = "MilliLitrePerKilogram (ml/kg)";
            Category = "MilliLitrePerKilogram";
            Name = "Millilitre per kilogram";
            Direction = UnitDirection.Right;
            
            Symbol = "ml/kg";
            FactorToBase = 1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
