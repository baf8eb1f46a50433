/*
 * Expands sparse, day-ordered egg curve points into one value per day over an optional day range.
 * GetRawDataFallInDayRange narrows the input to the stored points that bracket the range.
 * InterpolateDayRange copies the first point onto earlier days and fills gaps between consecutive
 * points through CurveProfileCalculator.Interpolate, then trims to the range. Generated entries
 * are new objects with IsAuto true and fresh ids; stored points are added as the same objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Calculated;
using MOB.Common.Util;

namespace MILEZO.MOB.Data.CurveProfiles.EggValues
{
    public static class CurveEggValueInterpolator
    {
        /// <summary>
        /// Rounding argument passed to Interpolate for egg mass; the next constant does the same
        /// for eggs per hen housed.
        /// </summary>
        private const int EggMassRounding = 6;
        
        private const int EggPerHenHouseRounding = 6;

        public static List<CurveEggValue> InterpolateDayRange(List<CurveEggValue> orderedValues, int? fromDay, int? toDay)
        {
            var startTime = DateTime.Now;
            D.LogD("Egg Start: {0}", startTime);
            List<CurveEggValue> sources = GetRawDataFallInDayRange(orderedValues, fromDay, toDay);
            var results = new List<CurveEggValue>();
            // With a single point, days from fromDay (or 0) up to that point's day get copies of
            // it; if fromDay is past the point, no copies are made.
            if (sources.Count == 1)
            {
                for (var i = fromDay.HasValue ? fromDay.Value : 0; i < sources[0].Day; i++)
                {
                    var newAuto = new CurveEggValue
                    {
                        FarmId = sources[0].FarmId,
                        CurveProfileId = sources[0].CurveProfileId,
                        CreatedTime = sources[0].CreatedTime,

                        IsAuto = true,
                        Day = i,
                        EggMassCum = sources[0].EggMassCum,
                        EggsPerHenHousedCum = sources[0].EggsPerHenHousedCum,
                    };
                    results.Add(newAuto);
                }
                results.Add(sources[0]);
            }
            else
            {
                // Zero sources gives no iterations and an empty result. Each pair adds its
                // interior days and its second point, while the first point and its lead-in are
                // added only when i is 0, so each stored point appears once.
                for (var i = 0; i < sources.Count - 1; i++)
                {
                    CurveEggValue source1 = sources[i];
                    CurveEggValue source2 = sources[i + 1];

                    if (i == 0)
                    {
                        // The lead-in always starts at day 0, not fromDay; the final trim removes
                        // days before fromDay.
                        for (var day = 0; day < source1.Day; day++)
                        {
                            var newAuto = new CurveEggValue
                            {
                                FarmId = source1.FarmId,
                                CurveProfileId = source1.CurveProfileId,
                                CreatedTime = source1.CreatedTime,

                                IsAuto = true,
                                Day = day,
                                EggMassCum = source1.EggMassCum,
                                EggsPerHenHousedCum = source1.EggsPerHenHousedCum,
                            };
                            results.Add(newAuto);
                        }
                        results.Add(source1);
                    }

                    var X1 = source1.Day;
                    var X2 = source2.Day;
                    // Interior days only, since both ends are stored points. Example: points on
                    // days 7 and 10 produce entries for days 8 and 9, each computed from those two
                    // points.
                    for (var day = X1 + 1; day < X2; day++)
                    {
                        var newAuto = new CurveEggValue
                        {
                            FarmId = source1.FarmId,
                            CurveProfileId = source1.CurveProfileId,
                            CreatedTime = source1.CreatedTime,

                            IsAuto = true,
                            Day = day,
                            EggMassCum = CurveProfileCalculator.Interpolate(X1, X2, source1.EggMassCum, source2.EggMassCum, day, EggMassRounding),

                            EggsPerHenHousedCum = CurveProfileCalculator.Interpolate(X1, X2, source1.EggsPerHenHousedCum, source2.EggsPerHenHousedCum, day, EggPerHenHouseRounding),
                        };
                        results.Add(newAuto);
                    }

                    results.Add(source2);
                }
            }

            // final check if it is still out of range
            if (fromDay != null && fromDay.HasValue && toDay != null && toDay.HasValue)
            {
                results = results.Where(x => x.Day >= fromDay && x.Day <= toDay).OrderBy(x => x.Day).ToList();
            }
            else if (fromDay != null && fromDay.HasValue)
            {
                results = results.Where(x => x.Day >= fromDay).OrderBy(x => x.Day).ToList();
            }
            else if (toDay != null && toDay.HasValue)
            {
                results = results.Where(x => x.Day <= toDay).OrderBy(x => x.Day).ToList();
            }
            D.LogD("Egg End: {0}", DateTime.Now - startTime);
            return results;
        }

        private static List<CurveEggValue> GetRawDataFallInDayRange(List<CurveEggValue> orderedValues, int? fromDay, int? toDay)
        {
            List<CurveEggValue> results = new List<CurveEggValue>();
            // fromData is the last point on or before fromDay and toData the first on or after
            // toDay, so interpolation at the range edges has both neighbours. When fromDay
            // precedes every point, fromData is null and the lower bound is dropped. Last and
            // First here rely on orderedValues being sorted by Day ascending.
            CurveEggValue fromData = fromDay != null && fromDay.HasValue ? orderedValues.Where(x => x.Day <= fromDay).LastOrDefault() : null;
            CurveEggValue toData = toDay != null && toDay.HasValue ? orderedValues.Where(x => x.Day >= toDay).FirstOrDefault() : null;
            if (fromData != null && toData != null)
            {
                results = orderedValues.Where(x => x.Day >= fromData.Day && x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (fromData != null)
            {
                results = orderedValues.Where(x => x.Day >= fromData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (toData != null)
            {
                results = orderedValues.Where(x => x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else
            {
                // Without usable bounds, the caller's list itself is returned rather than a new
                // one.
                results = orderedValues;
            }

            return results;
        }
    }
}
