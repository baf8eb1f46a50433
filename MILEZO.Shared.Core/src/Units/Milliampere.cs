/*
 * Defines a current unit in the same Category as Ampere, scaled by a factor of 0.001 with no
 * offset, so conversions through BaseUnit only rescale the value.
 */
using MILEZO.Shared.Core;

namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Milliampere Unit Class.
    /// </summary>
    public class Milliampere : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Milliampere class.
        /// </summary>
        public Milliampere()
        {
            Id = "Milliampere (mA)";
            Category = "Ampere";
            Name = "Milliampere";
            Direction = UnitDirection.Right;
            Symbol = "mA";
            // Dividing by 0.001 multiplies by 1000: GetConvertedValue(5) returns 5000, and
            // GetOriginalValue(5000) returns 5.
            FactorToBase = 0.001m;
            OffsetToBase = 0;

            // Offered in all four unit systems.
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }

        #endregion Constructors
    }
}
