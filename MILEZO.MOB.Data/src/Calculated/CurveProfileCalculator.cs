/*
 * Linear interpolation between two day/value points, in a rounded nullable form and a rounded
 * non-nullable form, both built on one core calculation that returns the unrounded value.
 */
using System;

namespace MILEZO.MOB.Data.Calculated
{
    public static class CurveProfileCalculator
    {
        /// <summary>
        /// Calculate interpolation, round number to given decimal places.
        /// </summary>
        public static decimal? Interpolate(int day1, int day2, decimal? value1, decimal? value2, int day, int roundDecimal)
        {
            decimal? interpolateValue = CalculateInterpolateValue(day1, day2, value1, value2, day);
            if (!interpolateValue.HasValue)
            {
                // A null result passes through unrounded, since Math.Round needs a value.
                return interpolateValue;
            }

            return Math.Round(interpolateValue.Value, roundDecimal);
        }

        public static decimal Interpolate(int day1, int day2, decimal value1, decimal value2, int day, int roundDecimal)
        {
            // The decimal arguments convert implicitly to decimal?, and both have values, so the
            // core result is never null here and .Value does not throw.
            return Math.Round(CalculateInterpolateValue(day1, day2, value1, value2, day).Value, roundDecimal);
        }

        /// <summary>
        /// Calculate interpolation value.
        /// </summary>
        public static decimal? CalculateInterpolateValue(int day1, int day2, decimal? value1, decimal? value2, int day)
        {
            // If either value is missing the result is null. day1 and day2 must differ, because
            // their difference is the divisor. A day outside the two days extrapolates along the
            // same line.
            if (value1.HasValue && value2.HasValue)
            {
                // The result is value2 weighted by (day-day1)/(day2-day1) plus value1 weighted by
                // (day2-day)/(day2-day1). For example, days 0 and 10 with values 100 and 200 at
                // day 4 give 0.4*200 + 0.6*100 = 140.
                decimal data1 = (decimal)(day - day1 ) / (decimal)(day2 - day1);
                decimal? temp1 = data1 * value2;
                data1 = (decimal)(day2 - day) / (decimal)(day2 - day1);
                decimal? temp2 = data1 * value1;
                if (temp1.HasValue && temp2.HasValue)
                {
                    return temp1 + temp2;
                }
                return null;
            }
            return null;
        }
    }
}
