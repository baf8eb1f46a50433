using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Defines the year as a Second-category time unit; the constructor adds only the scientific
    /// system.
    /// </summary>
    public class Year : BaseUnit
    {
        public Year()
        {
            Id = "Year (y)";
            Category = "Second";
            Name = "Year";
            Direction = UnitDirection.Right;
            
            Symbol = "y";
            // 31557600 is 365.25 days times the Day factor of 86400 seconds.
            FactorToBase = 31557600m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
