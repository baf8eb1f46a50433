/*
 * Defines a money-per-kilogram unit for metric and scientific systems, whose Symbol is rebuilt
 * from the country's currency symbol whenever CountryId changes.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class CurrencyPerKilogram : BaseUnit, ICountryDependentUnit
    {
        private string mCountryId;

        public string CountryId
        {
            get
            {
                return mCountryId;
            }
            set
            {
                // Only a changed value rebuilds Symbol, and until then the constructor's "$/kg"
                // stays. Because the field starts as null, assigning null first counts as no
                // change.
                if (mCountryId != value)
                {
                    mCountryId = value;
                    // The helper's symbol and "kg" are joined with a slash, so a helper result of
                    // "£" gives "£/kg".
                    Symbol = string.Format("{0}/{1}", CurrencyHelper.GetSymbol(mCountryId), "kg");
                }
            }
        }

        public CurrencyPerKilogram()
        {
            Id = "CurrencyPerKilogram (%$%/kg)";
            Category = "MoneyPerKilogram";
            Name = "Currency per kilogram";
            Direction = UnitDirection.Right;
            
            Symbol = "$/kg";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
