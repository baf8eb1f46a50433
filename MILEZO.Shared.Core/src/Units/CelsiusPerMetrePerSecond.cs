namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Celsius per metre per second Unit Class.
    /// </summary>
    public class CelsiusPerMetrePerSecond : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the CelsiusPerMetrePerSecond class.
        /// </summary>
        public CelsiusPerMetrePerSecond()
        {
            Id = "CelsiusPerMetrePerSecond (°C pr m/s)";
            // The category name matches the one FahrenheitPerYardPerSecond uses.
            Category = "CelsiusPerMetrePerSecond";
            Name = "Celsius per metre per second";
            Direction = UnitDirection.Right;
            Symbol = "°C pr m/s";
            // Factor 1 and offset 0 make this the identity member of its category.
            this.FactorToBase = 1;
            this.OffsetToBase = 0;

            // Metric and scientific only; the Fahrenheit variant covers US and imperial.
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }

        #endregion Constructors
    }
}
