using System.Collections.Generic;

namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Base Unit Class.
    /// </summary>
    public abstract class BaseUnit : IUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the BaseUnit class.
        /// </summary>
        public BaseUnit()
        {
            // The list is created here so derived constructors can Add to it directly.
            SupportedUnitSystem = new List<UnitSystem>();
            // Right is the default; derived classes set it again explicitly.
            Direction = UnitDirection.Right;
        }

        #endregion Constructors

        #region Properties (8)

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the Category.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the SupportedUnitSystem.
        /// </summary>
        public List<UnitSystem> SupportedUnitSystem { get; set; }

        /// <summary>
        /// Gets or sets the Direction.
        /// </summary>
        public UnitDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the Symbol.
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Gets or sets the FactorToBase.
        /// </summary>
        public decimal FactorToBase { get; set; }

        /// <summary>
        /// Gets or sets the OffsetToBase.
        /// </summary>
        public decimal OffsetToBase { get; set; }

        #endregion Properties

        #region Methods (2)

        /// <summary>
        /// Method to convert the Input to the base unit of the core library. The parameter 'value' is the value which should be converted.
        /// </summary>
        public decimal GetConvertedValue(decimal value)
        {
            // Divides by FactorToBase, so a factor of 0 throws DivideByZeroException. For
            // Fahrenheit, 212 / 0.5556 + 32 ≈ 413.6.
            return (value / FactorToBase) + OffsetToBase;
        }

        /// <summary>
        /// Method to convert the base unit of the core library to the unit of this class. Parameter 'convertedValue' is the value which is the result of GetConvertedValue.
        /// </summary>
        public decimal GetOriginalValue(decimal convertedValue)
        {
            // Exact inverse of GetConvertedValue: subtract the offset, then multiply. Apart from
            // decimal rounding, a round trip returns the input.
            return (convertedValue - OffsetToBase) * FactorToBase;
        }
        #endregion Methods
    }
}
