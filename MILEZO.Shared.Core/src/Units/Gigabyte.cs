/*
 * Defines a Bytes-category unit that BaseUnit divides by 1073741824 (2^30) when converting to the
 * base and multiplies by it when converting back.
 */
namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Gigabyte Unit Class.
    /// </summary>
    public class Gigabyte : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Gigabyte class.
        /// </summary>
        public Gigabyte()
        {
            Id = "Gigabyte (GB)";
            Category = "Bytes";
            Name = "Gigabyte";
            Direction = UnitDirection.Right;
            Symbol = "GB";
            // Example: GetConvertedValue(2147483648) returns 2, and GetOriginalValue(2) returns
            // 2147483648.
            this.FactorToBase = 1073741824;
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
