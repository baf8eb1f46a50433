/*
 * Validator for a string Value paired with an int MaxLength limit.
 */
namespace MILEZO.Shared.Core.Validator
{
    public interface IStringInputValidator : IValidator
    {
        int MaxLength { get; set; }
        string Value { get; set; }
    }
}
