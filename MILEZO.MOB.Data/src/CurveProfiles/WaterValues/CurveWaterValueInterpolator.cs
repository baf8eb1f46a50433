/*
 * Expands sparse water-factor points, sorted by Day, into one CurveWaterValue per day and trims
 * the result to an optional inclusive day range. It follows the same steps as the liveability
 * interpolator but carries two values per day, MinFactor and MaxFactor, and interpolates each on
 * its own with a rounding argument of 4. Generated rows are new objects marked IsAuto true; they
 * copy the farm, profile and CreatedTime of the point they come from. The source points are
 * returned as the same objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Calculated;
using MOB.Common.Util;

namespace MILEZO.MOB.Data.CurveProfiles.WaterValues
{
    public static class CurveWaterValueInterpolator
    {
        private const int WaterFactorRounding = 4;

        public static List<CurveWaterValue> InterpolateDayRange(List<CurveWaterValue> orderedValues, int? fromDay, int? toDay)
        {
            DateTime startTime = DateTime.Now;

            D.LogD("Water Start: {0}", startTime);

            List<CurveWaterValue> filterList = GetRawDataFallInDayRange(orderedValues, fromDay, toDay);

            var resultList = new List<CurveWaterValue>();

            // For one bracketing point, pad from fromDay (or day 0) up to just before it with its
            // MinFactor and MaxFactor; with fromDay 3 and a point at day 6, days 3, 4 and 5 are
            // added.
            if (filterList.Count == 1)
            {
                //Padding before
                for (var newDay = fromDay.HasValue ? fromDay.Value : 0; newDay < filterList[0].Day; ++newDay)
                {
                    var newValue = new CurveWaterValue();
                    newValue.FarmId = filterList[0].FarmId;
                    newValue.CurveProfileId = filterList[0].CurveProfileId;
                    newValue.CreatedTime = filterList[0].CreatedTime;
                    newValue.IsAuto = true;
                    newValue.Day = newDay;
                    newValue.MinFactor = filterList[0].MinFactor;
                    newValue.MaxFactor = filterList[0].MaxFactor;
                    resultList.Add(newValue);
                }

                resultList.Add(filterList[0]);
            }
            else
            {
                // An empty filterList makes Count - 1 equal -1, so no rows are built and the
                // result is empty.
                for (var i = 0; i < filterList.Count - 1; ++i)
                {
                    var fromData = filterList[i];
                    var toData = filterList[i + 1];

                    if (i == 0)
                    {
                        // Leading padding starts at day 0 here, unlike the single-point case; the
                        // range filter below removes the days before fromDay.
                        for (var newDay = 0; newDay < fromData.Day; ++newDay)
                        {
                            var newValue = new CurveWaterValue();
                            newValue.FarmId = fromData.FarmId;
                            newValue.CurveProfileId = fromData.CurveProfileId;
                            newValue.CreatedTime = fromData.CreatedTime;
                            newValue.IsAuto = true;
                            newValue.Day = newDay;
                            newValue.MinFactor = fromData.MinFactor;
                            newValue.MaxFactor = fromData.MaxFactor;
                            resultList.Add(newValue);
                        }

                        resultList.Add(fromData);
                    }

                    // For points at days 10 and 14, rows for days 11, 12 and 13 are created, and
                    // each factor is computed separately from the two neighbours.
                    for (var newDay = fromData.Day + 1; newDay < toData.Day; ++newDay)
                    {
                        var newValue = new CurveWaterValue();
                        newValue.FarmId = fromData.FarmId;
                        newValue.CurveProfileId = fromData.CurveProfileId;
                        newValue.CreatedTime = fromData.CreatedTime;
                        newValue.IsAuto = true;
                        newValue.Day = newDay;
                        newValue.MinFactor = CurveProfileCalculator.Interpolate(fromData.Day, toData.Day, fromData.MinFactor,
                            toData.MinFactor, newDay, WaterFactorRounding);
                        newValue.MaxFactor = CurveProfileCalculator.Interpolate(fromData.Day, toData.Day, fromData.MaxFactor,
                            toData.MaxFactor, newDay, WaterFactorRounding);
                        resultList.Add(newValue);
                    }

                    // Adding only the upper point of each pair keeps every source point in the
                    // result exactly once.
                    resultList.Add(toData);
                }
            }

            // Sorting happens only when a bound is given; otherwise the build order is kept, which
            // is already ascending for sorted input.
            if (fromDay.HasValue && toDay.HasValue)
            {
                resultList = resultList.Where(x => x.Day >= fromDay && x.Day <= toDay).OrderBy(x => x.Day).ToList();
            }
            else if (fromDay.HasValue)
            {
                resultList = resultList.Where(x => x.Day >= fromDay).OrderBy(x => x.Day).ToList();
            }
            else if (toDay.HasValue)
            {
                resultList = resultList.Where(x => x.Day <= toDay).OrderBy(x => x.Day).ToList();
            }

            D.LogD("Water End: {0}", DateTime.Now - startTime);

            return resultList;
        }

        private static List<CurveWaterValue> GetRawDataFallInDayRange(List<CurveWaterValue> orderedValues, int? fromDay, int? toDay)
        {
            var filterList = new List<CurveWaterValue>();

            // fromData is the last point at or below fromDay and toData the first at or above
            // toDay, which holds only when the input is ascending by Day. These anchors let the
            // days at the ends of the range be interpolated.
            var fromData = fromDay.HasValue ? orderedValues.Where(x => x.Day <= fromDay).LastOrDefault() : null;
            var toData = toDay.HasValue ? orderedValues.Where(x => x.Day >= toDay).FirstOrDefault() : null;

            if (fromData != null && toData != null)
            {
                filterList = orderedValues.Where(x => x.Day >= fromData.Day && x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (fromData != null)
            {
                filterList = orderedValues.Where(x => x.Day >= fromData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (toData != null)
            {
                filterList = orderedValues.Where(x => x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else
            {
                // With no usable anchor, the whole input list is used as given.
                filterList = orderedValues;
            }

            return filterList;
        }
    }
}
