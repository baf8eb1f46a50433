/*
 * Defines a money-per-pound unit in the MoneyPerKilogram category for US and imperial systems; its
 * Symbol is rebuilt with "/lb" whenever CountryId changes.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class CurrencyPerPound : BaseUnit, ICountryDependentUnit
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
                // Only a changed value rebuilds Symbol, and until then the constructor's "$/lb"
                // stays.
                if (mCountryId != value)
                {
                    mCountryId = value;
                    Symbol = string.Format("{0}/{1}", CurrencyHelper.GetSymbol(mCountryId), "lb");
                }
            }
        }

        public CurrencyPerPound()
        {
            Id = "CurrencyPerPound (%$%/lb)";
            Category = "MoneyPerKilogram";
            Name = "Currency per pound";
            Direction = UnitDirection.Right;

            Symbol = "$/lb";
            // 2.20462262184878 is the number of pounds in one kilogram, so a price of 1 per pound
            // equals about 2.2046 per kilogram.
            FactorToBase = 2.20462262184878m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
