namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Fahrenheit per yard per second Unit Class.
    /// </summary>
    public class FahrenheitPerYardPerSecond : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the FahrenheitPerYardPerSecond class.
        /// </summary>
        public FahrenheitPerYardPerSecond()
        {
            Id = "FahrenheitPerYardPerSecond (°F pr yd/s)";
            // Shares category "CelsiusPerMetrePerSecond" with the Celsius variant.
            Category = "CelsiusPerMetrePerSecond";
            Name = "Fahrenheit per yard per second";
            Direction = UnitDirection.Right;
            Symbol = "°F pr yd/s";
            // There is no offset, because a rate converts by scaling alone. 1 in gives 1 / 0.6076
            // ≈ 1.646.
            this.FactorToBase = 0.607562777780398m;
            this.OffsetToBase = 0;

            // US and imperial only, mirroring the Celsius variant's systems.
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }

        #endregion Constructors
    }
}
