using System;
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Data.Helper
{
    /// <summary>
    /// Data parsing helper
    /// </summary>
    public static class DataParsingHelper
    {
        /// <summary>
        /// Parse common api's model
        /// </summary>
        /// <param name="model"></param>
        /// <param name="responseData"></param>
        public static void ParseCommonApiModel(this BaseModel model, BaseResponseDto responseData)
        {
            // Copies the audit fields from the response into the model without conversion.
            model.CreatedBy = responseData.Cby;
            model.ModifiedBy = responseData.Mby;

            model.CreatedTime = responseData.Ctime;
            model.ModifiedTime = responseData.Mtime;
        }

        /// <summary>
        /// Convert string to nullable guid
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Guid? StringToNullableGuid(this string data)
        {
            // Null or empty gives null; any other text that is not a valid guid throws
            // FormatException from Guid.Parse.
            if(!string.IsNullOrEmpty(data))
            {
                return Guid.Parse(data);
            }

            return null;
        }

        /// <summary>
        /// Convert nullable guid to string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string NullableGuidToString(this Guid? data)
        {
            // Null maps to an empty string, so the result is never null.
            if(data == null)
            {
                return string.Empty;
            }

            return data.Value.ToString();
        }
    }
}
