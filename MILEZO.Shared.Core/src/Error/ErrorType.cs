/*
 * Error categories with explicit numbers 0 to 5; NotDefined (0) is what an unset field holds.
 */
namespace MILEZO.Shared.Core.Error
{
    public enum ErrorType
    {
        NotDefined = 0,
        Error = 1,
        Warning = 2,
        Developer = 3,
        Validation = 4,
        Cancelled = 5
    }
}
