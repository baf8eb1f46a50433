/*
 * Validator that holds an enum value as a nullable int, not a typed enum.
 */
namespace MILEZO.Shared.Core.Validator
{
    public interface IEnumInputValidator : IValidator
    {
        int? Value { get; set; }
    }
}
