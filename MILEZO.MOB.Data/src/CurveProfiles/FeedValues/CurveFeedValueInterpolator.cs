/*
 * Fills the day gaps between a feed curve's user-entered points, either by rewriting the stored
 * rows or by computing a day range in memory. ProcessDataInterpolation reads a farm's non-auto
 * CurveFeedValue rows and groups them by FeedCurveId. It builds one row per day from day 0 up to
 * the last entered day, then replaces the group's stored rows in both Db and MergedDb before a
 * single commit. InterpolateDayRange does the same build on rows it is given: it first trims each
 * group to the entered points that bracket fromDay and toDay, then filters the result to that
 * range. Both look up the group's CurveFeed, and when IsHardChange is set each gap day copies the
 * earlier point instead of calling CurveProfileCalculator.Interpolate.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Calculated;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.Property;
using MOB.Common.DB;
using MOB.Common.Util;

namespace MILEZO.MOB.Data.CurveProfiles.FeedValues
{
    public static class CurveFeedValueInterpolator
    {
        #region static properties
        /// <summary>
        /// Rounding argument passed to CurveProfileCalculator.Interpolate for WeightPerAnimal.
        /// </summary>
        private const int WeightRounding = 6;
        /// <summary>
        /// Rounding argument passed to CurveProfileCalculator.Interpolate for the feed minimum, the
        /// feed maximum and the four component percentages.
        /// </summary>
        private const int FeedRounding = 6;
        #endregion static properties
        /// <summary>
        /// Interpolate values that don't have data and save into DB.
        /// If curve is (0,30,60), this func will have 0-59,30-59.
        /// </summary>
        /// <param name="dbService"></param>
        /// <param name="farmId"></param>
        public static void ProcessDataInterpolation(IDatabaseService dbService, string farmId)
        {
            // All deletes and inserts run on one writable unit, which is committed once after
            // every group is done. Example with entered days 5, 30 and 60: days 0-4 copy day 5,
            // then day 5, days 6-29, day 30, days 31-59 and day 60 are written, 61 rows in all.
            using (var writableDb = dbService.CreateWritable())
            {
                var startTime = System.DateTime.Now;
                D.LogD("Feed Start: {0}", startTime);
                
                // get CurveFeedValue group by FeedCurveId
                var values = writableDb.Db.Connection.Table<CurveFeedValue>().Where(x => x.IsAuto == false && x.FarmId == farmId).ToList();
                // Only IsAuto == false rows are read, so earlier generated rows never act as
                // points, and each FeedCurveId group is rebuilt on its own.
                foreach (var group in values.GroupBy(x => x.FeedCurveId))
                {
                    // Sorting by Day is what lets each pass of the loop below treat list[i] and
                    // list[i + 1] as neighbouring points.
                    var list = group.OrderBy(x => x.Day).ToList();
                    var firstData = list.FirstOrDefault();
                    // The CurveFeed decides between copying and interpolating; if it is not found,
                    // values are interpolated.
                    var feedCurve = writableDb.Db.Connection.Find<CurveFeed>(firstData?.FeedCurveId);
                    var interpolatedData = new List<CurveFeedValue>();
                    // data is in ascending order
                    for (var i = 0; i < list.Count - 1; i++)
                    {
                        var iCurve = list[i];
                        var nextCurve = list[i + 1];
                        
                        // The leading days and the first point are added only for the first pair;
                        // later pairs add just their gap and their right-hand point, so no entered
                        // point is added twice.
                        if (i == 0)
                        {
                            // fill first data to first day
                            for (var day = 0; day < iCurve.Day; day++)
                            {
                                // Days before the first point copy all of its values. For example,
                                // a first point at day 5 yields days 0 to 4 with day 5's weight,
                                // feed and components, while a first point at day 0 yields none.
                                var autoCalcData = new CurveFeedValue
                                {
                                    FarmId = iCurve.FarmId,
                                    CurveProfileId = iCurve.CurveProfileId,
                                    FeedCurveId = iCurve.FeedCurveId,
                                    CreatedTime = iCurve.CreatedTime,
                                    IsAuto = true,
                                    Day = day,
                                    WeightPerAnimal = iCurve.WeightPerAnimal,
                                    FeedPerAnimalMin = iCurve.FeedPerAnimalMin,
                                    FeedPerAnimalMax = iCurve.FeedPerAnimalMax,
                                    Component01Percentage = iCurve.Component01Percentage,
                                    Component02Percentage = iCurve.Component02Percentage,
                                    Component03Percentage = iCurve.Component03Percentage,
                                    Component04Percentage = iCurve.Component04Percentage
                                };
                                
                                interpolatedData.Add(autoCalcData);
                            }
                            
                            // add first data to list
                            interpolatedData.Add(iCurve);
                        }

                        // Entered points with the same Day leave an empty gap, and both rows are
                        // still added.
                        var startDay = iCurve.Day;
                        var endDay = nextCurve.Day;
                        
                        // interpolate from start day to the next available data
                        for (var day = startDay + 1; day < endDay; day++)
                        {
                            // With IsHardChange, each gap day keeps the earlier point's values
                            // until the next point, so with points at days 0 and 30 day 15 equals
                            // day 0. Otherwise each value comes from
                            // CurveProfileCalculator.Interpolate, given both days, both values,
                            // the current day and the rounding argument. CreatedTime and the ids
                            // are taken from the earlier point.
                            var autoCalcData = new CurveFeedValue
                            {
                                FarmId = iCurve.FarmId,
                                CreatedTime = iCurve.CreatedTime,
                                CurveProfileId = iCurve.CurveProfileId,
                                FeedCurveId = iCurve.FeedCurveId,
                                IsAuto = true,
                                Day = day,
                                WeightPerAnimal = feedCurve != null && feedCurve.IsHardChange ? 
                                    iCurve.WeightPerAnimal : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                        iCurve.WeightPerAnimal, nextCurve.WeightPerAnimal, day, WeightRounding),
                                FeedPerAnimalMin = feedCurve != null && feedCurve.IsHardChange ? iCurve.FeedPerAnimalMin : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.FeedPerAnimalMin, nextCurve.FeedPerAnimalMin, day, FeedRounding),
                                FeedPerAnimalMax = feedCurve != null && feedCurve.IsHardChange ? iCurve.FeedPerAnimalMax : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.FeedPerAnimalMax, nextCurve.FeedPerAnimalMax, day, FeedRounding),
                                Component01Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component01Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component01Percentage, nextCurve.Component01Percentage, day, FeedRounding),
                                Component02Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component02Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component02Percentage, nextCurve.Component02Percentage, day, FeedRounding),
                                Component03Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component03Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component03Percentage, nextCurve.Component03Percentage, day, FeedRounding),
                                Component04Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component04Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component04Percentage, nextCurve.Component04Percentage, day, FeedRounding)
                            };
                                
                            interpolatedData.Add(autoCalcData);
                        }
                        
                        // add last data to list except the last element
                        interpolatedData.Add(nextCurve);
                    }

                    // A group with a single entered point never enters the pair loop, so
                    // interpolatedData stays empty and that group's stored rows are left
                    // untouched.
                    var firstValue = interpolatedData.FirstOrDefault();
                    if (firstValue != null)
                    {
                        // Deleting by FeedCurveId also removes the entered rows, which is why the
                        // entered points were added back into interpolatedData before the insert.
                        // The same delete and insert are applied to both Db and MergedDb.
                        writableDb.Db.Connection.Table<CurveFeedValue>().Delete(x => x.FeedCurveId == firstValue.FeedCurveId);
                        writableDb.MergedDb.Connection.Table<CurveFeedValue>().Delete(x => x.FeedCurveId == firstValue.FeedCurveId);
                        writableDb.Db.Connection.InsertAll(interpolatedData);
                        writableDb.MergedDb.Connection.InsertAll(interpolatedData);
                    }
                }
                
                // Nothing is committed until every group has been processed.
                writableDb.Commit();
                
                D.LogD("Liveability End: {0}", System.DateTime.Now - startTime);
            }
        }
        
       
        /// <summary>
        /// Interpolate values that don't have data.
        /// If curve is (0,30,60), this func will have 0-59,30-59.
        /// It aims to calculate all dates in the range without saving them in DB.
        /// This func is faster than ProcessDataInterpolation
        /// </summary>
        /// <param name="readableDb"></param>
        /// <param name="feedValues"></param>
        /// <param name="fromDay"></param>
        /// <param name="toDay"></param>
        /// <returns></returns>
        public static List<CurveFeedValue> InterpolateDayRange(DatabaseUnitOfWork readableDb, List<CurveFeedValue> feedValues, int? fromDay, int? toDay)
        {
            // Nothing is written here; the only database access is one CurveFeed lookup per group.
            // The returned list holds the given entered rows plus new IsAuto rows, grouped by
            // FeedCurveId. Example with entered days 0, 30 and 60, fromDay 40 and toDay 50: the
            // trimmed list is days 30 and 60, days 31 to 59 are filled in, and the final filter
            // keeps days 40 to 50, which is 11 rows.
            var startTime = System.DateTime.Now;
            D.LogD("Feed Start: {0}", startTime);
            
            var interpolatedData = new List<CurveFeedValue>();
            // get CurveFeedValue group by FeedCurveId
            foreach (var group in feedValues.GroupBy(x => x.FeedCurveId))
            {
                // Trimming to the bracketing points keeps the fill work near the requested range
                // instead of building the whole curve.
                var list = GetRawDataFallInDayRange(group.OrderBy(x => x.Day).ToList(), fromDay, toDay);
                var firstData = list.FirstOrDefault();
                var feedCurve = readableDb.Db.Connection.Find<CurveFeed>(firstData?.FeedCurveId);
                
                // Each group's rows are collected separately so that the range filter below runs
                // on that group alone.
                var groupInterpolatedData = new List<CurveFeedValue>();

                // Days from fromDay (or 0) up to the first point take its values. With a single
                // point nothing is produced after it. An empty group produces no rows.
                if (list.Count > 0)
                {
                    // The leading fill starts at fromDay when it is given, otherwise at day 0.
                    // Example with entered days 10 and 20 and fromDay 5: no point lies at or below
                    // day 5, so nothing is trimmed and days 5 to 9 copy day 10. When fromDay lies
                    // past the first point, this loop does not run.
                    for (var day = fromDay ?? 0; day < list[0].Day; day++)
                    {
                        var autoCalcData = new CurveFeedValue
                        {
                            FarmId = list[0].FarmId,
                            CurveProfileId = list[0].CurveProfileId,
                            FeedCurveId = list[0].FeedCurveId,
                            CreatedTime = list[0].CreatedTime,
                            IsAuto = true,
                            Day = day,
                            WeightPerAnimal = list[0].WeightPerAnimal,
                            FeedPerAnimalMin = list[0].FeedPerAnimalMin,
                            FeedPerAnimalMax = list[0].FeedPerAnimalMax,
                            Component01Percentage = list[0].Component01Percentage,
                            Component02Percentage = list[0].Component02Percentage,
                            Component03Percentage = list[0].Component03Percentage,
                            Component04Percentage = list[0].Component04Percentage
                        };
                                
                        groupInterpolatedData.Add(autoCalcData);
                    }
                }

                // A single point is added once after the leading fill. No days after it are
                // produced, here or after the last point of a longer list.
                if (list.Count == 1)
                {
                    groupInterpolatedData.Add(list[0]);
                }
                else
                {
                    // data is in ascending order
                    for (var i = 0; i < list.Count - 1; i++)
                    {
                        var iCurve = list[i];
                        var nextCurve = list[i + 1];
                        
                        // The first point is added once, after the leading fill rows, so the group
                        // stays in ascending Day order.
                        if (i == 0)
                        {
                            groupInterpolatedData.Add(iCurve);
                        }

                        var startDay = iCurve.Day;
                        var endDay = nextCurve.Day;
                        
                        // interpolate from start day to the next available data
                        for (var day = startDay + 1; day < endDay; day++)
                        {
                            // Same rule as in the stored variant: IsHardChange copies the earlier
                            // point, otherwise CurveProfileCalculator.Interpolate computes each
                            // value between startDay and endDay.
                            var autoCalcData = new CurveFeedValue
                            {
                                FarmId = iCurve.FarmId,
                                CreatedTime = iCurve.CreatedTime,
                                CurveProfileId = iCurve.CurveProfileId,
                                FeedCurveId = iCurve.FeedCurveId,
                                IsAuto = true,
                                Day = day,
                                WeightPerAnimal = feedCurve != null && feedCurve.IsHardChange ? 
                                    iCurve.WeightPerAnimal : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                        iCurve.WeightPerAnimal, nextCurve.WeightPerAnimal, day, WeightRounding),
                                FeedPerAnimalMin = feedCurve != null && feedCurve.IsHardChange ? iCurve.FeedPerAnimalMin : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.FeedPerAnimalMin, nextCurve.FeedPerAnimalMin, day, FeedRounding),
                                FeedPerAnimalMax = feedCurve != null && feedCurve.IsHardChange ? iCurve.FeedPerAnimalMax : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.FeedPerAnimalMax, nextCurve.FeedPerAnimalMax, day, FeedRounding),
                                Component01Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component01Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component01Percentage, nextCurve.Component01Percentage, day, FeedRounding),
                                Component02Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component02Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component02Percentage, nextCurve.Component02Percentage, day, FeedRounding),
                                Component03Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component03Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component03Percentage, nextCurve.Component03Percentage, day, FeedRounding),
                                Component04Percentage = feedCurve != null && feedCurve.IsHardChange ? iCurve.Component04Percentage : CurveProfileCalculator.Interpolate(startDay, endDay, 
                                    iCurve.Component04Percentage, nextCurve.Component04Percentage, day, FeedRounding)
                            };
                                
                            groupInterpolatedData.Add(autoCalcData);
                        }
                        
                        groupInterpolatedData.Add(nextCurve);
                    }
                }
                

                // to export, get the start day from fromDay and to the toDay
                if (fromDay.HasValue && toDay.HasValue)
                {
                    // The bracketing points can lie outside the range, so rows outside fromDay and
                    // toDay are dropped here. With neither bound, the group is returned as built,
                    // already in ascending Day order.
                    groupInterpolatedData = groupInterpolatedData.Where(x => x.Day >= fromDay && x.Day <= toDay).OrderBy(x => x.Day).ToList();
                }
                else if (fromDay.HasValue)
                {
                    groupInterpolatedData = groupInterpolatedData.Where(x => x.Day >= fromDay).OrderBy(x => x.Day).ToList();
                }
                else if (toDay.HasValue)
                {
                    groupInterpolatedData = groupInterpolatedData.Where(x => x.Day <= toDay).OrderBy(x => x.Day).ToList();
                }
                
                // Groups are appended one after another, so the result is ordered by Day only
                // within each group.
                interpolatedData.AddRange(groupInterpolatedData);
            }
           
            D.LogD("Feed End: {0}", System.DateTime.Now - startTime);
            
            return interpolatedData;
        }

        /// <summary>
        /// Get the nearest user data to day range. Return the raw data list
        /// </summary>
        /// <param name="feedValues"></param>
        /// <param name="fromDay"></param>
        /// <param name="toDay"></param>
        /// <returns></returns>
        private static List<CurveFeedValue> GetRawDataFallInDayRange(List<CurveFeedValue> feedValues, int? fromDay, int? toDay)
        {
            // Picks the largest entered day at or below fromDay and the smallest at or above
            // toDay, then keeps the points between them, so interpolation across the range edges
            // still has a point on each side. The input must already be sorted ascending by Day
            // for LastOrDefault and FirstOrDefault to find those nearest points.
            var filteredResult = new List<CurveFeedValue>();
            // get least day lower than fromDay and get the closest day higher than toDay
            var fromData = fromDay.HasValue ? feedValues.Where(x => x.Day <= fromDay).LastOrDefault() : null;
            var toData = toDay.HasValue ? feedValues.Where(x => x.Day >= toDay).FirstOrDefault() : null;
            
            // A bound with no point on its side is not trimmed. For example, fromDay 5 with points
            // at 10 and 20 keeps the list from day 10.
            if (fromData != null && toData != null)
            {
                filteredResult = feedValues.Where(x => x.Day >= fromData.Day && x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (fromData != null)
            {
                filteredResult = feedValues.Where(x => x.Day >= fromData.Day).OrderBy(x => x.Day).ToList();
            }
            else if (toData != null)
            {
                filteredResult = feedValues.Where(x => x.Day <= toData.Day).OrderBy(x => x.Day).ToList();
            }
            else
            {
                // With no usable bound, the input list itself is returned, not a copy.
                filteredResult = feedValues;
            }

            return filteredResult;
        }
    }
}
