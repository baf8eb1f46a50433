/*
 * Validator over a nullable bool, so Value may also be unset.
 */
namespace MILEZO.Shared.Core.Validator
{
    public interface IBooleanInputValidator : IValidator
    {
        bool? Value { get; set; }
    }
}
