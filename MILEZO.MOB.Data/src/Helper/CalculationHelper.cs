using System.Collections.Generic;

namespace MILEZO.MOB.Data.Helper
{
    /// <summary>
    /// Calculation helper
    /// </summary>
    public static class CalculationHelper
    {
        /// <summary>
        /// Add 2 nullable values
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static decimal? AddNullableValue(decimal? value1, decimal? value2)
        {
            decimal? result = null;
            if (value1 != null || value2 != null)
            {
                result = value1.GetValueOrDefault() + value2.GetValueOrDefault();
            }

            return result;
        }
    }
}
