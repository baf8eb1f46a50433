/*
 * Holds format strings and the delimiter for joining two or three IDs with a slash.
 */
using System;

namespace MILEZO.MOB.Core.Helper
{
    public static class CompositeIDFormat
    {
        public static readonly string TWO_ID_FORMAT = "{0}/{1}";
        public static readonly string THREE_ID_FORMAT = "{0}/{1}/{2}";
        public static readonly char DELIMETER = Convert.ToChar("/");
    }
}
