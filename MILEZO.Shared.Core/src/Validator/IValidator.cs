/*
 * Base of all six input validator interfaces; Validate returns one ErrorInfo.
 */
using MILEZO.Shared.Core.Error;

namespace MILEZO.Shared.Core.Validator
{
    public interface IValidator
    {
        ErrorInfo Validate();
    }
}
