/*
 * Encodes error enum values as integer codes and resolves them to localized messages, in both
 * directions. A derived helper supplies its platform, plugin number and two message lookups, by
 * enum name and by number; the methods here pack the code, fetch the message and, when the
 * helper's own lookup returns null or empty, ask each helper in ParentErrorHelper in turn until
 * one answers. The platform sits from bit 20 up, the plugin from bit 12 and the enum value in the
 * low bits.
 */
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Error
{
    public abstract class BaseErrorHelper : IErrorHelper
    {
        public abstract PlatformType ErrorPlatform { get; }
        public abstract int Plugin { get; }
        public abstract string GetOwnErrorMessage(string name);
        public abstract string GetOwnErrorMessageFromEnumValue(int value);
        /// <summary>
        /// Fallback helpers, asked in list order; the first non-empty message wins. Starts empty,
        /// and derived classes can replace it through the protected setter or add to it.
        /// </summary>
        public List<IErrorHelper> ParentErrorHelper { get; protected set; }

        protected BaseErrorHelper()
        {
            this.ParentErrorHelper = new List<IErrorHelper>();
        }

        /// <summary>
        /// Get Error Info => message and code
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public ErrorInfo GetErrorInfo<TEnum>(TEnum enumValue, ErrorType type = ErrorType.Error)
        {
            return new ErrorInfo()
            {
                Code = GetErrorCode<TEnum>(enumValue),
                Message = GetErrorMessage<TEnum>(enumValue),
                Type = type
            };
        }

        /// <summary>
        /// Calculate Error code with XXXYYZZZ Format
        /// XXX = Platform Type
        /// YY = Plugin Type
        /// ZZZ = Enumeration value of the class
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public int GetErrorCode<TEnum>(TEnum enumValue)
        {
            // Example: platform 2, plugin 3 and enum value 5 give 2097152 + 12288 + 5 = 2109445.
            // Parts are added, not masked, so an enum value of 4096 or more spills into the plugin
            // bits and will not decode back to itself.
            int code = 0;
            try
            {
                int plateFormValue = ((int)this.ErrorPlatform << 20);
                int pluginValue = (this.Plugin << 12);
                int resourceValue = Convert.ToInt32(enumValue);
                code = plateFormValue + pluginValue + resourceValue;
            }
            catch (Exception)
            {
            }
            // If the conversion throws, the exception is swallowed and 0 is returned.
            return code;
        }

        /// <summary>
        /// Get error message from an enum value
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public string GetErrorMessage<TEnum>(TEnum enumValue)
        {
            // Lookup is by member name, so resource entries must be named exactly like the enum
            // members; an undefined value formats as its number instead.
            string name = enumValue.ToString(); ;
            string strMessage = GetOwnErrorMessage(name);

            // if not found then try looking into the parent lists
            if (string.IsNullOrEmpty(strMessage))
            {
                foreach (IErrorHelper helper in this.ParentErrorHelper)
                {
                    strMessage = helper.GetOwnErrorMessage(name);
                    if (!string.IsNullOrEmpty(strMessage))
                    {
                        break;
                    }
                }
            }
            return strMessage;
        }

        /// <summary>
        /// Get Error Message from error code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetErrorMessageFromCode(int code)
        {
            string strMessage = string.Empty;
            // Reverses GetErrorCode: 2109445 >> 20 gives platform 2, the remainder 12293 >> 12
            // gives plugin 3, and 12293 - 12288 leaves resource 5.
            int platform = code >> 20;
            int firstValue = platform << 20;
            int plugin = (code - firstValue) >> 12;
            int secondValue = plugin << 12;
            int resource = code - firstValue - secondValue;

            // The helper's own messages are used only when both platform and plugin in the code
            // match it; otherwise only the parents are asked.
            if (this.ErrorPlatform == (PlatformType)platform && this.Plugin == plugin)
            {
                strMessage = GetOwnErrorMessageFromEnumValue(resource);
            }

            //if current plugin do not find the correct value, then try the parent list
            if (string.IsNullOrEmpty(strMessage))
            {
                foreach (IErrorHelper helper in this.ParentErrorHelper)
                {
                    // Parents are asked with the resource number alone, so the first parent whose
                    // own enum defines that number supplies the message, whatever platform and
                    // plugin the code carried.
                    strMessage = helper.GetOwnErrorMessageFromEnumValue(resource);
                    if (!string.IsNullOrEmpty(strMessage))
                    {
                        break;
                    }
                }
            }
            return strMessage;
        }

        public PlatformType GetPlatformType(int code)
        {
            // Any top-bit value that is not a defined PlatformType becomes Unknown.
            int platform = code >> 20;
            if (Enum.IsDefined(typeof(PlatformType), platform))
            {
                return (PlatformType)platform;
            }

            return PlatformType.Unknown;
        }

        public int GetPlugin(int code)
        {
            int firstValue = (code >> 20) << 20;
            int plugin = (code - firstValue) >> 12;
            return plugin;
        }

        public int GetError(int code)
        {
            int firstValue = (code >> 20) << 20;
            int plugin = (code - firstValue) >> 12;
            int secondValue = plugin << 12;
            int error = code - firstValue - secondValue;
            return error;
        }

    }
}
