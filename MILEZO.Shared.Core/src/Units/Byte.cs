/*
 * Defines the reference unit of the Bytes category. With factor 1 and offset 0, GetConvertedValue
 * and GetOriginalValue return the input as is, so the other Bytes units, such as Kilobyte, are
 * scaled relative to it.
 */
using MILEZO.Shared.Core;
using System;

namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Byte Unit Class.
    /// </summary>
    public class Byte : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Byte class.
        /// </summary>
        public Byte()
        {
            Id = "Byte (Byte)";
            Category = "Bytes";
            Name = "Byte";
            Direction = UnitDirection.Right;
            Symbol = "Byte";
            this.FactorToBase = 1;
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
