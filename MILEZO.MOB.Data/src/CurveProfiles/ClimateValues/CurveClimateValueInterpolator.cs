/*
 * Expands sparse climate points for one curve profile into one value per day. The input must be
 * sorted by Day. GetRawDataFallInDayRange keeps the points that bracket the requested range: the
 * last point at or before fromDay and the first at or after toDay. InterpolateDayRange then pads
 * the days before the first point with copies of it. It fills each gap between neighbouring points
 * through CurveProfileCalculator.Interpolate, and trims the output to the requested days.
 * Generated rows have IsAuto set to true and get no Id.
 */
using MILEZO.MOB.Data.Calculated;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.CurveProfiles.ClimateValues
{
    public static class CurveClimateValueInterpolator
    {
        /// <summary>
        /// Digit counts passed to Interpolate: four for humidity values, two for temperature
        /// values.
        /// </summary>
        private const int HumidityRounding = 4;
        private const int TemperatureRounding = 2;

        public static List<CurveClimateValue> InterpolateDayRange(List<CurveClimateValue> orderedValues, int? fromDay, int? toDay)
        {
            DateTime start = DateTime.Now;
            D.LogD("Climate Start: {0}", start);

            var curatedData = GetRawDataFallInDayRange(orderedValues, fromDay, toDay);

            var result = new List<CurveClimateValue>();

            // One point: days from fromDay (or 0) up to that point's day become copies of it. For
            // example, fromDay 3 and a point at day 7 gives copies for days 3 to 6, then the point
            // itself.
            if (curatedData.Count == 1)
            {
                int startDay = fromDay ?? 0;
                for(int i = startDay; i < curatedData[0].Day; i++) // padding before
                {
                    var data = new CurveClimateValue();
                    data.FarmId = curatedData[0].FarmId;
                    data.CurveProfileId = curatedData[0].CurveProfileId;
                    data.CreatedTime = curatedData[0].CreatedTime;
                    data.IsAuto = true;
                    data.Day = i;
                    data.HumidityMin = curatedData[0].HumidityMin;
                    data.HumidityMax = curatedData[0].HumidityMax;
                    data.TemperatureMin = curatedData[0].TemperatureMin;
                    data.TemperatureMax = curatedData[0].TemperatureMax;
                    result.Add(data);
                }
                result.Add(curatedData[0]);
            }
            else
            {
                // With no points, Count - 1 is -1, the loop is skipped and the result stays empty.
                for (int j = 0; j < curatedData.Count - 1; j++)
                {
                    var firstRecord = curatedData[j];
                    var secondRecord = curatedData[j + 1];

                    // Padding and the first point are added only on the first pass; each later
                    // pass adds just its intermediates and second point, so no day is added twice.
                    if (j == 0) // add first element (only one, in between will be added as second element)
                    {
                        for (int i = 0; i < firstRecord.Day; i++) // padding before
                        {
                            var data = new CurveClimateValue();
                            data.FarmId = firstRecord.FarmId;
                            data.CurveProfileId = firstRecord.CurveProfileId;
                            data.CreatedTime = firstRecord.CreatedTime;
                            data.IsAuto = true;
                            data.Day = i;
                            data.HumidityMin = firstRecord.HumidityMin;
                            data.HumidityMax = firstRecord.HumidityMax;
                            data.TemperatureMin = firstRecord.TemperatureMin;
                            data.TemperatureMax = firstRecord.TemperatureMax;
                            result.Add(data);
                        }

                        result.Add(firstRecord);
                    }
                    // Only days strictly between the two points are generated; points at days 10
                    // and 14 yield days 11, 12 and 13.
                    var startDay = firstRecord.Day;
                    var endDay = secondRecord.Day;

                    // add intermediate values
                    for (int i = startDay + 1; i < endDay; i++)
                    {
                        var data = new CurveClimateValue();
                        data.FarmId = firstRecord.FarmId;
                        data.CurveProfileId = firstRecord.CurveProfileId;
                        data.CreatedTime = firstRecord.CreatedTime;
                        data.IsAuto = true;
                        data.Day = i;
                        // Each of the four bounds is computed from the two neighbouring points'
                        // values, their days and day i.
                        data.HumidityMin = CurveProfileCalculator.Interpolate(startDay, endDay, firstRecord.HumidityMin, secondRecord.HumidityMin, i, HumidityRounding);
                        data.HumidityMax = CurveProfileCalculator.Interpolate(startDay, endDay, firstRecord.HumidityMax, secondRecord.HumidityMax, i, HumidityRounding);
                        data.TemperatureMin = CurveProfileCalculator.Interpolate(startDay, endDay, firstRecord.TemperatureMin, secondRecord.TemperatureMin, i, TemperatureRounding);
                        data.TemperatureMax = CurveProfileCalculator.Interpolate(startDay, endDay, firstRecord.TemperatureMax, secondRecord.TemperatureMax, i, TemperatureRounding);
                        result.Add(data);
                    }

                    result.Add(secondRecord);
                }
            }

            // Bracketing points and padding can fall outside the request. With points at 10 and 14
            // and fromDay 12, days 10 to 14 are built and trimmed to 12 to 14. Without either
            // bound the list is returned in build order, unsorted.
            if (fromDay != null && toDay != null)
            {
                result = result.Where(x => x.Day >= fromDay && x.Day <= toDay).OrderBy(x => x.Day).ToList();
            }
            else if (fromDay != null)
            {
                result = result.Where(x => x.Day >= fromDay).OrderBy(x => x.Day).ToList();
            }
            else if (toDay != null)
            {
                result = result.Where(x => x.Day <= toDay).OrderBy(x => x.Day).ToList();
            }

            D.LogD("Climate End: {0}", DateTime.Now - start);
            return result;
        }

        /// <summary>
        /// For points at days 0, 7, 14 and 21 with fromDay 9 and toDay 16, fromData is day 7 and
        /// toData is day 21, so points 7, 14 and 21 are kept.
        /// </summary>
        private static List<CurveClimateValue> GetRawDataFallInDayRange(List<CurveClimateValue> orderedValues, int? fromDay, int? toDay)
        {
            List<CurveClimateValue> result = new List<CurveClimateValue>();

            // Depends on ascending order; if fromDay precedes every point the result is null, and
            // the range is then left open on that side.
            CurveClimateValue fromData = fromDay != null ? orderedValues.Where(x => x.Day <= fromDay).LastOrDefault() : null;
            CurveClimateValue toData = toDay != null ? orderedValues.Where(x => x.Day >= toDay).FirstOrDefault() : null;

            if (fromData != null && toData != null)
            {
                result = orderedValues.Where(x => x.Day >= fromData.Day && x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (fromData != null)
            {
                result = orderedValues.Where(x => x.Day >= fromData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (toData != null)
            {
                result = orderedValues.Where(x => x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else
            {
                // With no bound found, the input list itself is returned, not a copy.
                result = orderedValues;
            }

            return result;
        }
    }
}
