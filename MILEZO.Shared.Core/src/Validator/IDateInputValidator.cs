/*
 * Validator with long Min and Max bounds and a nullable long Value.
 */
namespace MILEZO.Shared.Core.Validator
{
    public interface IDateInputValidator : IValidator
    {
        long Min { get; set; }
        long Max { get; set; }
        long? Value { get; set; }
    }
}
