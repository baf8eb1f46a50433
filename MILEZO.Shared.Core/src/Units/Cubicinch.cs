namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Cubicinch Unit Class.
    /// </summary>
    public class Cubicinch : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Cubicinch class.
        /// </summary>
        public Cubicinch()
        {
            Id = "CubicInch (in³)";
            // Same "CubicMetre" category as Cubicfoot.
            Category = "CubicMetre";
            Name = "Cubicinch";
            Direction = UnitDirection.Right;
            Symbol = "in³";
            // 0.000016387064 is the exact cubic-inch-to-cubic-metre ratio; dividing by it gives 1
            // in³ ≈ 61024.
            this.FactorToBase = 0.000016387064m;
            this.OffsetToBase = 0;

            // US and imperial systems only.
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }

        #endregion Constructors
    }
}
