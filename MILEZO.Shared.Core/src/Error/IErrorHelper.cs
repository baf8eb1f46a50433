/*
 * Error lookup contract that turns enum values into ErrorInfo, numeric codes and messages. It
 * reads messages back from codes and derives the platform type, plugin and error number from one
 * int code. It also exposes a list of parent helpers.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Error
{
    public interface IErrorHelper
    {
        List<IErrorHelper> ParentErrorHelper { get; }

        PlatformType ErrorPlatform { get; }
        int Plugin { get; }
        /// <summary>
        /// Callers that omit type get ErrorType.Error.
        /// </summary>
        ErrorInfo GetErrorInfo<TEnum>(TEnum enumValue, ErrorType type = ErrorType.Error);
        int GetErrorCode<TEnum>(TEnum enumValue);
        string GetErrorMessage<TEnum>(TEnum enumValue);
        string GetOwnErrorMessage(string name);
        string GetOwnErrorMessageFromEnumValue(int value);

        string GetErrorMessageFromCode(int code);
        PlatformType GetPlatformType(int code);
        int GetPlugin(int code);
        int GetError(int code);
    }
}
