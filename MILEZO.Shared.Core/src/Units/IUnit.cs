/*
 * Unit-of-measure contract covering id, category, name, symbol, supported unit systems and
 * direction. It adds decimal FactorToBase and OffsetToBase and two conversion methods whose
 * arithmetic the implementations supply.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Units
{
    public interface IUnit
    {
        string Id { get; set; }
        string Category { get; set; }
        string Name { get; set; }

        List<UnitSystem> SupportedUnitSystem { get; set; }
        UnitDirection Direction { get; set; }
        string Symbol { get; set; }

        decimal FactorToBase { get; set; }
        decimal OffsetToBase { get; set; }

        decimal GetConvertedValue(decimal value);
        decimal GetOriginalValue(decimal convertedValue);
    }
}
