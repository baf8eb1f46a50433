using System;
using System.Security.Cryptography;
using System.Text;

namespace MOB.Common.Security
{
    public static class Md5
    {
        /// <summary>
        /// The MD5 digest of the UTF-8 bytes of the text, as hexadecimal digits.
        /// </summary>
        public static string GetHashString(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
