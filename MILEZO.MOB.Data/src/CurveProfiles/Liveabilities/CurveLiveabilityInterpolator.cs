/*
 * Builds a continuous day-by-day liveability curve from sparse points sorted by Day, then trims it
 * to an optional inclusive day range. GetRawDataFallInDayRange first keeps only the points needed
 * to bracket the range. InterpolateDayRange then fills every missing day with a new row marked
 * IsAuto, and a last filter cuts the padding and the gaps back to fromDay..toDay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Calculated;
using MOB.Common.Util;

namespace MILEZO.MOB.Data.CurveProfiles.Liveabilities
{
    public static class CurveLiveabilityInterpolator
    {
        private const int LiveabilityRounding = 7;

        public static List<CurveLiveability> InterpolateDayRange(List<CurveLiveability> orderedValues, int? fromDay, int? toDay)
        {
            DateTime startTime = DateTime.Now;

            D.LogD("Liveability Start: {0}", startTime);

            // The bracketing points come back in ascending Day order.
            List<CurveLiveability> filterList = GetRawDataFallInDayRange(orderedValues, fromDay, toDay);

            var resultList = new List<CurveLiveability>();

            // For a single point, each day from fromDay (or 0) up to the point's Day copies its
            // value; with a point at day 5 and no fromDay, days 0 to 4 are added, then the point
            // itself.
            if (filterList.Count == 1)
            {
                //Padding before
                for (var newDay = fromDay.HasValue ? fromDay.Value : 0; newDay < filterList[0].Day; ++newDay)
                {
                    var newValue = new CurveLiveability();
                    newValue.FarmId = filterList[0].FarmId;
                    newValue.CurveProfileId = filterList[0].CurveProfileId;
                    newValue.CreatedTime = filterList[0].CreatedTime;
                    newValue.IsAuto = true;
                    newValue.Day = newDay;
                    newValue.Liveability = filterList[0].Liveability;
                    resultList.Add(newValue);
                }

                resultList.Add(filterList[0]);
            }
            else
            {
                for (var i = 0; i < filterList.Count - 1; ++i)
                {
                    var fromData = filterList[i];
                    var toData = filterList[i + 1];

                    // Before the first point, days 0 up to its Day repeat its value, and the point
                    // itself is added once here; every later point is added as the upper end of
                    // its pair.
                    if (i == 0)
                    {
                        for (var newDay = 0; newDay < fromData.Day; ++newDay)
                        {
                            var newValue = new CurveLiveability();
                            newValue.FarmId = fromData.FarmId;
                            newValue.CurveProfileId = fromData.CurveProfileId;
                            newValue.CreatedTime = fromData.CreatedTime;
                            newValue.IsAuto = true;
                            newValue.Day = newDay;
                            newValue.Liveability = fromData.Liveability;

                            resultList.Add(newValue);
                        }

                        resultList.Add(fromData);
                    }

                    // Days strictly between two neighbours get values from
                    // CurveProfileCalculator.Interpolate with the rounding argument of 7; points
                    // at days 0 and 10 yield new rows for days 1 to 9.
                    for (var newDay = fromData.Day + 1; newDay < toData.Day; ++newDay)
                    {
                        var newValue = new CurveLiveability();
                        newValue.FarmId = fromData.FarmId;
                        newValue.CurveProfileId = fromData.CurveProfileId;
                        newValue.CreatedTime = fromData.CreatedTime;
                        newValue.IsAuto = true;
                        newValue.Day = newDay;
                        newValue.Liveability = CurveProfileCalculator.Interpolate(fromData.Day, toData.Day, fromData.Liveability,
                            toData.Liveability, newDay, LiveabilityRounding);
                        resultList.Add(newValue);
                    }

                    resultList.Add(toData);
                }
            }

            // Padding starts at day 0 and the gaps span whole bracket intervals, so rows outside
            // the requested range are dropped here; with no bounds the list keeps its build order.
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

            D.LogD("Liveability End: {0}", DateTime.Now - startTime);

            return resultList;
        }

        private static List<CurveLiveability> GetRawDataFallInDayRange(List<CurveLiveability> orderedValues, int? fromDay, int? toDay)
        {
            var filterList = new List<CurveLiveability>();

            // Relies on ascending Day order: fromData is the last point at or before fromDay and
            // toData the first at or after toDay, so the interval around each bound survives. With
            // points at 0, 10 and 20 and a range of 5 to 15, all three are kept.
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
                // When neither bound is found or given, the input list itself is returned, not a
                // copy.
                filterList = orderedValues;
            }

            return filterList;
        }
    }
}
