namespace MILEZO.MOB.Core.Helper
{
    /// <summary>
    /// VB-style substring helpers. None of them clamps its arguments: a null string throws, and a
    /// length past the end throws ArgumentOutOfRangeException.
    /// </summary>
    public static class StringOperationHelper
    {
        public static string Left(string param, int length)
        {
            //start at the beginning of the string and take length characters
            string result = param.Substring(0, length);
            //return the result of the operation
            return result;
        }

        /// <summary>
        /// Returns the last length characters; for example, Right("abcdef", 2) gives "ef". A length
        /// greater than the string length gives a negative start index and throws.
        /// </summary>
        public static string Right(string param, int length)
        {
            //start at the index after the last index of the string minus length
            string result = param.Substring(param.Length - length, length);
            //return the result of the operation
            return result;
        }

        public static string Mid(string param, int startIndex, int length)
        {
            //Start at the specified index in the string and get N number of
            //characters depending on the lenght and assign it to a variable
            string result = param.Substring(startIndex, length);
            //return the result of the operation
            return result;
        }

        public static string Mid(string param, int startIndex)
        {
            //Start at the specified index and return all characters after it
            //and assign it to a variable
            string result = param.Substring(startIndex);
            //return the result of the operation
            return result;
        }
    }
}
