/*
 * Plain settable implementation of ICountryInfo holding an identifier, display text and currency
 * symbol.
 */
namespace MILEZO.Shared.Core.Data.Country
{
    public class CountryInfo : ICountryInfo
    {
        public string Id { get; set; }
        public string Display { get; set; }
        public string CurrencySymbol { get; set; }
    }
}
