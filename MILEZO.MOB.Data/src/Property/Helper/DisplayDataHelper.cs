/*
 * Formats numbers for display with a fixed count of decimals, and parses invariant-culture text
 * into numbers, falling back to 0 when parsing fails.
 */
using System.Globalization;
using System.Linq;

namespace MILEZO.MOB.Data.Property.Helper
{
    public static class DisplayDataHelper
    {
        public static string GetNumberDisplayValue(string value, int precision = 0)
        {
            if (string.IsNullOrEmpty(value))
                return "-";

            decimal number = 0;
            // A failed parse leaves number at 0, so unreadable text displays as a formatted zero
            // such as 0.00 at precision 2; only null or empty text gives "-".
            decimal.TryParse(value,
                NumberStyles.Number | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands,
                CultureInfo.InvariantCulture, out number);
            // The N format rounds to precision decimals and adds group separators in the current
            // culture, so 1234.567 at precision 2 gives 1,234.57 in an English culture.
            string format = string.Format("N{0}", precision);
            return number.ToString(format);
        }

        public static string GetNumberDisplayValue(decimal value, int precision = 0)
        {
            string format = string.Format("N{0}", precision);
            return value.ToString(format);
        }

        public static string GetNumberDisplayValue(int value, int precision = 0)
        {
            string format = string.Format("N{0}", precision);
            return value.ToString(format);
        }

        public static string GetNumberDisplayValue(float value, int precision = 0)
        {
            string format = string.Format("N{0}", precision);
            return value.ToString(format);
        }

        public static int GetInt(string strValue)
        {
            var val = 0;
            // Parsed with NumberStyles.Any and invariant culture; failed or empty input returns 0.
            int.TryParse(strValue, 
                NumberStyles.Any,
                CultureInfo.InvariantCulture, out val);
            return val;
        }

        public static double GetDouble(string strValue)
        {
            var val = 0d;
            double.TryParse(strValue, 
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out val);
            return val;
        }

        public static decimal GetDecimal(string strValue)
        {
            decimal val = 0;
            decimal.TryParse(strValue,
                NumberStyles.Any,
                CultureInfo.InvariantCulture, out val);
            return val;
        }
    }
}
