/*
 * Defines a current unit whose factor of 1 and offset of 0 make both BaseUnit conversions return
 * the input unchanged. It shares its Category string with Milliampere, which is scaled against it.
 */
using MILEZO.Shared.Core;

namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Ampere Unit Class.
    /// </summary>
    public class Ampere : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Ampere class.
        /// </summary>
        public Ampere()
        {
            Id = "Ampere (A)";
            Category = "Ampere";
            Name = "Ampere";
            Direction = UnitDirection.Right;
            Symbol = "A";
            FactorToBase = 1;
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
