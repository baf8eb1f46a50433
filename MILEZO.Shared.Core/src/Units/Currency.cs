/*
 * Defines a money unit with factor 1 for metric, US, scientific and imperial systems, whose Symbol
 * follows the country assigned through CountryId.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Currency : BaseUnit, ICountryDependentUnit
    {
        private string mCountryId;

        /// <summary>
        /// Assigning the current value again leaves Symbol untouched, and only a changed value asks
        /// CurrencyHelper for a new symbol. Until the first change, Symbol keeps the "$" set in the
        /// constructor. Because the field starts as null, assigning null first counts as no change.
        /// </summary>
        public string  CountryId
        {
            get
            {
                return mCountryId;
            }
            set
            {
                if (mCountryId != value)
                {
                    mCountryId = value;
                    Symbol = CurrencyHelper.GetSymbol(mCountryId);
                }
            }
        }

        public Currency()
        {
            Id = "Currency (%$%)";
            Category = "Money";
            Name = "Currency";
            Direction = UnitDirection.Right;
            
            Symbol = "$";
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
