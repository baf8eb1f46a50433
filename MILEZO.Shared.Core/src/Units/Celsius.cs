namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Celsius Unit Class.
    /// </summary>
    public class Celsius : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Celsius class.
        /// </summary>
        public Celsius()
        {
            Id = "Celsius (°C)";
            // Celsius is the identity member of the "Celsius" category.
            Category = "Celsius";
            Name = "Celsius";
            Direction = UnitDirection.Right;
            Symbol = "°C";
            // Factor 1 and offset 0 leave values unchanged.
            this.FactorToBase = 1;
            this.OffsetToBase = 0;

            // Registered for the metric system only.
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }

        #endregion Constructors
    }
}
