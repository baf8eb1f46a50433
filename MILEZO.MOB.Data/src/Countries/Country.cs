/*
 * Plain country record holding an id, display text and a currency symbol, used by CountryManager's
 * cache.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core.Data.Country;

namespace MILEZO.MOB.Data.Countries
{
    public class Country : ICountryInfo, IModel
    {
        public string Id { get; set; }
        public string Display { get; set; }
        public string CurrencySymbol { get; set; }

        public Country() { }
    }
}
