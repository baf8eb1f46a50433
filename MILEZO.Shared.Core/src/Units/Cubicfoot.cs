namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Cubicfoot Unit Class.
    /// </summary>
    public class Cubicfoot : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Cubicfoot class.
        /// </summary>
        public Cubicfoot()
        {
            Id = "CubicFoot (ft³)";
            // Category "CubicMetre", with values scaled only by the factor.
            Category = "CubicMetre";
            Name = "Cubicfoot";
            Direction = UnitDirection.Right;
            Symbol = "ft³";
            // 0.028316846592 is the exact cubic-foot-to-cubic-metre ratio, used here as divisor: 1
            // ft³ gives about 35.31.
            this.FactorToBase = 0.028316846592m;
            this.OffsetToBase = 0;

            // US and imperial systems only.
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }

        #endregion Constructors
    }
}
