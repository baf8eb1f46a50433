/*
 * Defines the newton for metric and scientific systems; its factor of 1 is the reference of the
 * Newton category, where PoundForce uses 4.4482216152605.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Newton : BaseUnit
    {
        public Newton()
        {
            Id = "Newton (N)";
            Category = "Newton";
            Name = "Newton";
            Direction = UnitDirection.Right;

            Symbol = "N";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
