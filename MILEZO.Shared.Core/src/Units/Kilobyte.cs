/*
 * Defines a Bytes-category unit that BaseUnit divides by 1024 (2^10) when converting to the base
 * and multiplies by it when converting back.
 */
namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Kilobyte Unit Class.
    /// </summary>
    public class Kilobyte : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Kilobyte class.
        /// </summary>
        public Kilobyte()
        {
            Id = "Kilobyte (KB)";
            Category = "Bytes";
            Name = "Kilobyte";
            Direction = UnitDirection.Right;
            Symbol = "KB";
            // Example: GetConvertedValue(2048) returns 2, and GetOriginalValue(2) returns 2048,
            // since the offset is 0.
            this.FactorToBase = 1024;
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
