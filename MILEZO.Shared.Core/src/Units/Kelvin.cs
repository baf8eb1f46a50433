namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Kelvin Unit Class.
    /// </summary>
    public class Kelvin : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Kelvin class.
        /// </summary>
        public Kelvin()
        {
            Id = "Kelvin (K)";
            // Category "Celsius" ties Kelvin to the Celsius base.
            Category = "Celsius";
            Name = "Kelvin";
            Direction = UnitDirection.Right;
            Symbol = "K";
            this.FactorToBase = 1;
            // Factor 1 with offset 273.15: 0 in gives 273.15 out, and GetOriginalValue(273.15)
            // gives 0.
            this.OffsetToBase = 273.15m;

            // Offered only for the scientific system.
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }

        #endregion Constructors
    }
}
