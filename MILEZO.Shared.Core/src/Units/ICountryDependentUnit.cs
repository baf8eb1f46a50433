/*
 * Extends IUnit with one more member, a settable CountryId string.
 */
namespace MILEZO.Shared.Core.Units
{
    public interface ICountryDependentUnit : IUnit
    {
        string CountryId { get; set; }
    }
}
