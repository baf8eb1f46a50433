/*
 * Defines the J/kg unit with Category JoulePerKilogram, factor 1, zero offset and right direction,
 * and lists it under the Metric and Scientific unit systems only.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class JoulePerKilogram : BaseUnit
    {
        public JoulePerKilogram()
        {
            Id = "JoulePerKilogram (J/kg)";
            Category = "JoulePerKilogram";
            Name = "Joules per kilogram";
            Direction = UnitDirection.Right;
            Symbol = "J/kg";
            FactorToBase = (decimal)1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
