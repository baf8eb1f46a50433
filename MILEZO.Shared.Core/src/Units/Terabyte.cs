/*
 * Defines a Bytes-category unit that BaseUnit divides by 1099511627776 (2^40) when converting to
 * the base and multiplies by it when converting back.
 */
namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Terabyte Unit Class.
    /// </summary>
    public class Terabyte : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Terabyte class.
        /// </summary>
        public Terabyte()
        {
            Id = "Terabyte (TB)";
            Category = "Bytes";
            Name = "Terabyte";
            Direction = UnitDirection.Right;
            Symbol = "TB";
            // Example: GetConvertedValue(1099511627776) returns 1, and GetOriginalValue(1) returns
            // 1099511627776.
            this.FactorToBase = 1099511627776;
            this.OffsetToBase = 0;

            // Offered in all four unit systems.
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }

        #endregion Constructors
    }
}
