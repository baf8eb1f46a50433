/*
 * Validator whose Value is a plain string rather than a typed object.
 */
namespace MILEZO.Shared.Core.Validator
{
    public interface IObjectInputValidator : IValidator
    {
        string Value { get; set; }
    }
}
