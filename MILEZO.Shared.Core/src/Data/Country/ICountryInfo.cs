/*
 * Settable country contract: string identifier, display text and currency symbol.
 */
namespace MILEZO.Shared.Core.Data.Country
{
    public interface ICountryInfo
    {
        string Id { get; set; }
        string Display { get; set; }
        string CurrencySymbol { get; set; }
    }
}
