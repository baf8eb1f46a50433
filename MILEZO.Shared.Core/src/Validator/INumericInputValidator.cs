/*
 * Validator with decimal Min and Max bounds and a nullable decimal Value.
 */
namespace MILEZO.Shared.Core.Validator
{
    public interface INumericInputValidator : IValidator
    {
        decimal Min { get; set; }
        decimal Max { get; set; }
        decimal? Value { get; set; }
    }
}
