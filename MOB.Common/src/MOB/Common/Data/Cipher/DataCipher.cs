/*
 * Converts text to Base64 of its UTF-16 bytes and back. EncryptText writes null or empty input as
 * a fixed marker string, and DecryptText turns that marker back into an empty string.
 */
using System;
using System.Text;

namespace MOB.Common.Data.Cipher
{
    public static class DataCipher
    {
        private static readonly string EMPTY_STRING_REPLACEMENT = "#%@%FBDSH#%HGJ&(";

        public static string EncryptText(this string source)
        {
            if (String.IsNullOrEmpty(source))
            {
                source = EMPTY_STRING_REPLACEMENT;
            }
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(source));
        }

        public static string DecryptText(this string source)
        {
            var valueArr = Convert.FromBase64String(source);
            var tmpStr = Encoding.Unicode.GetString(valueArr, 0, valueArr.Length);
            // Any input that is itself the marker also decrypts to empty. A null or non-Base64
            // source makes FromBase64String throw.
            if (tmpStr == EMPTY_STRING_REPLACEMENT)
            {
                tmpStr = String.Empty;
            }
            return tmpStr;
        }
    }
}
