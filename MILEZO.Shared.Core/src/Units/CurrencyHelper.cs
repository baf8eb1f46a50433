using MILEZO.Shared.Core.Data.Country;

namespace MILEZO.Shared.Core.Units
{
    internal class CurrencyHelper
    {
        /// <summary>
        /// Unified default currency symbol => "$"
        /// </summary>
        public static readonly string DefaultSymbol = "$";

        /// <summary>
        /// Resolve correct currency symbol based on the country of the input.
        /// </summary>
        public static string GetSymbol(string countryId)
        {
            var countries = Countries.GetList();

            // A null id skips the search, and Find yields null when no country matches.
            var country = countryId == null
                ? null
                : countries.Find(c => c.Id == countryId); //Find can return null.

            // An unknown country, or a known one with a null or empty symbol, falls back to
            // DefaultSymbol ("$").
            if (country == null || string.IsNullOrEmpty(country.CurrencySymbol))
            {
                return DefaultSymbol;
            }
            else
            {
                return country.CurrencySymbol;
            }
        }
    }
}
