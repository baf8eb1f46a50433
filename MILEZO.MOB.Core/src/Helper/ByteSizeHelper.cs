using System.Globalization;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Core.Helper
{
    /// <summary>
    /// Formats a size in bytes as readable text in the largest byte unit it reaches, for example
    /// 1536 gives "1.5 KB".
    /// </summary>
    public static class ByteSizeHelper
    {
        private static readonly BaseUnit[] UNITS =
        {
            new Terabyte(), new Gigabyte(), new Megabyte(), new Kilobyte(), new MILEZO.Shared.Core.Units.Byte()
        };

        public static string ToByteSizeString(long size)
        {
            // Sizes below one kilobyte, zero included, stay in bytes.
            BaseUnit unit = UNITS[UNITS.Length - 1];
            foreach (var candidate in UNITS)
            {
                if (size >= candidate.FactorToBase)
                {
                    unit = candidate;
                    break;
                }
            }
            return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", unit.GetConvertedValue(size), unit.Symbol);
        }
    }
}
