namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Fahrenheit Unit Class.
    /// </summary>
    public class Fahrenheit : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Fahrenheit class.
        /// </summary>
        public Fahrenheit()
        {
            Id = "Fahrenheit (°F)";
            // Shares category "Celsius" with Celsius and Kelvin.
            Category = "Celsius";
            Name = "Fahrenheit";
            Direction = UnitDirection.Right;
            Symbol = "°F";
            // 0.555555555555556 is 5/9 rounded, so round trips carry a small decimal error.
            this.FactorToBase = 0.555555555555556m;
            // The offset is added after division: 100 / 0.5556 + 32 ≈ 212.
            this.OffsetToBase = 32;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }

        #endregion Constructors
    }
}
