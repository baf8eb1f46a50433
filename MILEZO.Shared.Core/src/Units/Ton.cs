/*
 * Defines the unit t in the Kilogram category with factor 1000, 1000 times Kilogram's 1, Metric
 * only; its Id reads Tonne while Name reads Ton.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Ton : BaseUnit
    {
        public Ton()
        {
            Id = "Tonne (t)";
            Category = "Kilogram";
            Name = "Ton";
            Direction = UnitDirection.Right;
            Symbol = "t";
            FactorToBase = (decimal)1000;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
