namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Bit Unit Class.
    /// </summary>
    public class Bit : BaseUnit
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the Bit class.
        /// </summary>
        public Bit()
        {
            Id = "Bit (Bit)";
            // Category "Bytes" groups this unit with the byte units; Byte has factor 1.
            Category = "Bytes";
            Name = "Bit";
            Direction = UnitDirection.Right;
            Symbol = "Bit";
            // 0.125 is one eighth. Dividing by it multiplies, so 8 Bit gives 8 / 0.125 = 64.
            this.FactorToBase = 0.125m;
            this.OffsetToBase = 0;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }

        #endregion Constructors
    }
}
