/*
 * Defines a Bytes-category unit that BaseUnit divides by 1048576 (2^20) when converting to the
 * base and multiplies by it when converting back.
 */
namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Megabyte Unit Class.
    /// </summary>
    public class Megabyte : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Megabyte class.
        /// </summary>
        public Megabyte()
        {
            Id = "Megabyte (MB)";
            Category = "Bytes";
            Name = "Megabyte";
            Direction = UnitDirection.Right;
            Symbol = "MB";
            // Example: GetConvertedValue(3145728) returns 3, and GetOriginalValue(3) returns
            // 3145728, since the offset is 0.
            this.FactorToBase = 1048576;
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
