/*
 * Computes ratios of feed consumed to weight gained for a batch, both over the whole stay and over
 * the last seven days, along with goal values and checks for complete data. Each input row carries
 * a BatchDay, a nullable FeedConsumption and a nullable Weight, and the rows come split into
 * before-move and after-move lists. For AsHatched the two lists are merged and treated as one
 * location. For Male and Female, the before-move FCR times a weight gives the feed carried into
 * the after-move ratio, and the result falls back to the before-move FCR when the after-move ratio
 * comes out 0. The error checks count rows that have both feed and weight against the number of
 * days each window should hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Fcr;

namespace MILEZO.Shared.Production.Fcr {

    /// <summary>
    /// Stateless helpers. Every method reads only its arguments, and no calculator relies on the
    /// others being called in any order.
    /// </summary>
    public static class FcrCalculation {

        /// <summary>
        /// Fills all four figures from one set of inputs. moveInAge becomes the start day of both
        /// total figures, while both weekly figures are measured back from endBatchDay.
        /// </summary>
        public static FcrData GetFcr(
                        IEnumerable<FcrRequestArg> requestArgBeforeMove,
                        IEnumerable<FcrRequestArg> requestArgAfterMove,
                        IEnumerable<FcrRequestArg> fcrGoalRequestArgs,
                        int endBatchDay,
                        Gender gender,
                        int daysInHouse,
                        decimal? moveWeight,
                        int moveInAge,
                        ActivityType activityType,
                        decimal referenceFactor
        ) {
            return new FcrData {
                TotalFcr = GetTotalFcr(requestArgBeforeMove, requestArgAfterMove, moveInAge, endBatchDay, gender, daysInHouse, moveWeight, activityType),
                TotalFcrGoal = GetTotalFcrGoal(fcrGoalRequestArgs, moveInAge, endBatchDay, referenceFactor),
                WeeklyFcr = GetWeeklyFcr(requestArgBeforeMove, requestArgAfterMove, endBatchDay, gender, daysInHouse, moveWeight, activityType),
                WeeklyFcrGoal = GetWeeklyFcrGoal(fcrGoalRequestArgs, endBatchDay, referenceFactor)
            };
        }

        /// <summary>
        /// For the genders not handled in the switch the result stays 0. A result of 0 also stands
        /// for "could not be computed", not only for a real ratio of zero.
        /// </summary>
        public static decimal? GetTotalFcr(IEnumerable<FcrRequestArg> requestArgBeforeMove,
                                    IEnumerable<FcrRequestArg> requestArgAfterMove,
                                    int startBatchDay,
                                    int endBatchDay,
                                    Gender gender,
                                    int daysInHouse,
                                    decimal? moveWeight,
                                    ActivityType activityType
        ) {
            decimal? result = 0;
            decimal? asHatchedFcr = null;
            switch (gender) {
                case Gender.AsHatched: {
                    // AsHatched birds never changed group, so the rows from both locations are
                    // concatenated and measured as one continuous series.
                    List<FcrRequestArg> allLocationFcrRequestArgs = new List<FcrRequestArg>();
                    allLocationFcrRequestArgs.AddRange(requestArgBeforeMove);
                    allLocationFcrRequestArgs.AddRange(requestArgAfterMove);
                    result = CalculateTotalFcrByArgs(allLocationFcrRequestArgs, startBatchDay, endBatchDay);
                    break;
                }

                case Gender.Male:
                case Gender.Female: {
                    // For a Move the before-move list is read up to endBatchDay. Otherwise it is
                    // cut at endBatchDay - daysInHouse - 1; for example, end 30 with 10 days in
                    // house stops at day 19.
                    if (activityType == ActivityType.Move) {
                        asHatchedFcr = CalculateTotalFcrByArgs(requestArgBeforeMove, startBatchDay, endBatchDay);
                    } else {
                        //for mating move out, endDay = move date - 1
                        asHatchedFcr = CalculateTotalFcrByArgs(requestArgBeforeMove, startBatchDay, endBatchDay - daysInHouse - 1);
                    }

                    // After-move rows later than endBatchDay are dropped here, so the helper's
                    // feed sum and its end weight both stop at the same day.
                    var asHatchedFemaleMaleFcr = CalculateTotalFemaleMaleFcr(requestArgAfterMove.Where((p) =>
                        p.BatchDay <= endBatchDay
                    ), asHatchedFcr, moveWeight, endBatchDay);
                    // A zero after-move ratio means no positive end weight was found or moveWeight
                    // was null, so the before-move figure is reported instead.
                    result = asHatchedFemaleMaleFcr == 0 ? asHatchedFcr : asHatchedFemaleMaleFcr;
                    break;
                }
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns true when a window lacks a row with both feed and weight for any of its days. A
        /// duplicate row for one day also raises the count and flags an error.
        /// </summary>
        public static bool GetTotalFcrError(IEnumerable<FcrRequestArg> fcrAsHatchedRequestArgs,
                                    IEnumerable<FcrRequestArg> fcrFemaleMaleRequestArgs,
                                    Gender gender,
                                    int endBatchDayFromMoveIn,
                                    int daysInHouse
        ) {
            bool isError = false;
            // The window covers daysInHouse + 1 days with both ends included. For example, 10 days
            // in house expects 11 complete rows.
            int numberOfDaysExcludeMoveOutDay = daysInHouse + 1;

            switch (gender) {
                case Gender.AsHatched: {
                    if (fcrAsHatchedRequestArgs.Where(p =>
                        p.FeedConsumption != null && p.Weight != null
                    ).Count() != numberOfDaysExcludeMoveOutDay) {
                        isError = true;
                    }
                    break;
                }

                case Gender.Male:
                case Gender.Female: {

                    // With endBatchDayFromMoveIn 30 and daysInHouse 10, the after-move rows must
                    // cover days 20 through 30, which is 11 rows.
                    int startDay = endBatchDayFromMoveIn - daysInHouse;
                    int endDay = endBatchDayFromMoveIn;
                    var fcrFemaleMaleRequestArgsCalulatePeriod = fcrFemaleMaleRequestArgs.Where(p =>
                        p.FeedConsumption != null && p.Weight != null &&
                        p.BatchDay >= startDay && p.BatchDay <= endDay
                    );

                    if (fcrFemaleMaleRequestArgsCalulatePeriod.Count() != numberOfDaysExcludeMoveOutDay) {
                        isError = true;
                    } else {
                        //check as hatched array data
                        var daysInPreviousLocation = endBatchDayFromMoveIn - daysInHouse;
                        // The before-move check covers day 0 up to the day before the move. In the
                        // same example that is days 0 to 19, so 20 rows must be present.
                        var fcrAsHatchedRequestArgsCalulatePeriod = fcrAsHatchedRequestArgs.Where(p =>
                            p.FeedConsumption != null && p.Weight != null &&
                            p.BatchDay >= 0 && p.BatchDay <= daysInPreviousLocation - 1
                        );
                        if (fcrAsHatchedRequestArgsCalulatePeriod.Count() != daysInPreviousLocation) {
                            isError = true;
                        }
                    }

                    break;
                }
                default: {
                    break;
                }
            }
            return isError;
        }

        /// <summary>
        /// Thin public wrapper. The goal rows are measured from startBatchDay to endBatchDay by the
        /// private goal calculator.
        /// </summary>
        public static decimal? GetTotalFcrGoal(IEnumerable<FcrRequestArg> fcrGoalRequestArgs,
                                    int startBatchDay,
                                    int endBatchDay,
                                    decimal referenceFactor
        ) {

            return CalculateTotalFcrGoalByArgs(fcrGoalRequestArgs, startBatchDay, endBatchDay, referenceFactor);
        }

        /// <summary>
        /// Same steps as CalculateTotalFcrByArgs, except that the feed window really starts at
        /// startBatchDay and all three quantities are scaled by referenceFactor.
        /// </summary>
        static decimal? CalculateTotalFcrGoalByArgs(IEnumerable<FcrRequestArg> fcrArgs,
                                    int startBatchDay,
                                    int endBatchDay,
                                    decimal referenceFactor
        ) {
            decimal? result = 0;

            if (fcrArgs != null && fcrArgs.Count() > 0) {
                // Rows with no feed count as 0, so a missing day lowers the feed total instead of
                // stopping the calculation.
                var sumOfTotalFcrFeedConumption = fcrArgs.Where(p => (p.BatchDay >= startBatchDay && p.BatchDay <= endBatchDay)).Sum(a =>
                        a.FeedConsumption == null ? 0 : a.FeedConsumption
                );
                decimal? startWeight = 0;
                // A start day of 0 or less keeps the start weight at 0, so the ratio then divides
                // by the full end weight.
                if (startBatchDay > 0) { //batch <= 0 means the first row weight can belong to the Start
                    startWeight = fcrArgs.OrderBy(a => a.BatchDay).FirstOrDefault(p => p.Weight != null && p.BatchDay >= startBatchDay)?.Weight ?? 0;
                }
                // Rows are sorted by BatchDay first, so the last weighted row on or before
                // endBatchDay is found whatever the input order. If there is none, the end weight
                // is null and the method returns 0.
                decimal? endWeight = (fcrArgs.OrderBy(a => a.BatchDay)).LastOrDefault((p) => p.Weight != null && p.BatchDay <= endBatchDay)?.Weight;

                if (startWeight != null && endWeight != null) {
                    // Feed and both weights are each multiplied by (1 + referenceFactor) before
                    // the gain is taken. With a factor of 0.1, a feed total of 300 becomes 330.
                    sumOfTotalFcrFeedConumption += sumOfTotalFcrFeedConumption * referenceFactor;
                    startWeight += startWeight * referenceFactor;
                    endWeight += endWeight * referenceFactor;
                    endWeight -= startWeight;
                    // A gain of zero or less returns 0, which also avoids dividing by zero.
                    if (endWeight != null && endWeight > 0) {
                        return result = sumOfTotalFcrFeedConumption / endWeight;
                    }
                }
                // Reached when no end weight exists or the gain is not positive. A null or empty
                // list skips the block and also returns 0.
                return result = 0;
            }
            return result;
        }

        /// <summary>
        /// Used for the total figures. startBatchDay only decides whether a start weight is
        /// subtracted; it never narrows the feed window.
        /// </summary>
        static decimal? CalculateTotalFcrByArgs(IEnumerable<FcrRequestArg> fcrArgs,
                                    int startBatchDay,
                                    int endBatchDay
        ) {
            decimal? result = 0;
            // The window always opens at day 0, so the feed from day 0 through endDay is summed
            // whatever startBatchDay is.
            int startDay = 0; //batch <= 0 means the first row weight can belong to the Start
            int endDay = endBatchDay;

            if (fcrArgs != null && fcrArgs.Count() > 0) {
                // Worked example: feed summing to 300 with weights of 40 on the first weighed day
                // and 240 on the last gives 300 / (240 - 40) = 1.5.
                var sumOfTotalFcrFeedConumption = fcrArgs.Where(p => (p.BatchDay >= startDay && p.BatchDay <= endDay)).Sum(a =>
                        a.FeedConsumption == null ? 0 : a.FeedConsumption
                );
                decimal? startWeight = 0;
                // The start weight is looked up from day 0, not from startBatchDay. It falls back
                // to 0 when no row is weighed, so it is never null past this point.
                if (startBatchDay > 0) { //batch <= 0 means the first row weight can belong to the Start
                    startWeight = fcrArgs.OrderBy(a => a.BatchDay).FirstOrDefault(p => p.Weight != null && p.BatchDay >= startDay)?.Weight ?? 0;
                }
                decimal? endWeight = (fcrArgs.OrderBy(a => a.BatchDay)).LastOrDefault((p) => p.Weight != null && p.BatchDay <= endDay)?.Weight;

                if (startWeight != null && endWeight != null) {
                    // Gain is the end weight minus the start weight. A flat or falling weight
                    // leads to a result of 0 rather than a negative ratio.
                    endWeight -= startWeight;
                    if (endWeight != null && endWeight > 0) {
                        return result = sumOfTotalFcrFeedConumption / endWeight;
                    }
                }
                return result = 0;
            }
            return result;
        }

        /// <summary>
        /// The before-move ratio times animalWeight turns the earlier stage back into an amount of
        /// feed. That amount is added to the after-move feed and divided by the end weight alone,
        /// with no start weight subtracted.
        /// </summary>
        static decimal? CalculateTotalFemaleMaleFcr(IEnumerable<FcrRequestArg> fcrFemaleMaleRequestArgs,
                                    decimal? asHatchedFcr,
                                    decimal? animalWeight,
                                    int endBatchDay
        ) {
            decimal? result = 0;

            if (animalWeight != null) {
                // Example: a before-move FCR of 1.5 and a move weight of 2.0 give 3.0 carried
                // feed. Adding 10 after-move feed makes 13, and an end weight of 5 gives 2.6.
                var totalFeedConsumption = ((asHatchedFcr ?? 0) * animalWeight) + fcrFemaleMaleRequestArgs.Sum(a =>
                        a.FeedConsumption == null ? 0 : a.FeedConsumption
                );

                // With no positive weighed row the method returns 0, and GetTotalFcr then falls
                // back to the before-move ratio.
                var endWeight = (fcrFemaleMaleRequestArgs.OrderBy(a => a.BatchDay)).LastOrDefault(((p) => p.Weight != null && p.BatchDay <= endBatchDay))?.Weight;
                if (endWeight != null && endWeight > 0) {
                    return result = totalFeedConsumption / endWeight;
                }
            }
            return result;
        }

        /// <summary>
        /// Measures the seven days before endBatchDay. When the birds have been in the house for
        /// less than that, the week is built from both locations instead.
        /// </summary>
        public static decimal? GetWeeklyFcr(
                                    IEnumerable<FcrRequestArg> fcrAsHatchedRequestArgs,
                                    IEnumerable<FcrRequestArg> fcrFemaleMaleRequestArgs,
                                    int endBatchDay,
                                    Gender gender,
                                    int daysInHouse,
                                    decimal? animalWeight,
                                    ActivityType activityType
        ) {
            decimal? result = 0;
            decimal? asHatchedFcr = null, femaleMaleFcr = null, femaleMaleAge1DayFcr = null;
            var numberOfDays = 7;
            int weekEndDay = endBatchDay - 1; // array FcrRequestArg.WeeklyFcr.FcrAsHatchedRequestArgs lưu từ batch day 0 đến hiện tại
            // After a week or more in the house the whole week lies in one location, so one list
            // is used: the after-move list when the caller split the rows, else the only one. With
            // less than a week the week crosses the move and both lists go into the result.
            if (daysInHouse >= numberOfDays) {
                IEnumerable<FcrRequestArg> data = fcrFemaleMaleRequestArgs.Any() ? fcrFemaleMaleRequestArgs : fcrAsHatchedRequestArgs;
                var startWeekDay = endBatchDay - numberOfDays; // 14
                var endWeekDay = weekEndDay; // 20
                result = CalculateWeeklyFcrByArgs(data, startWeekDay, endWeekDay);
            } else { // result fcr bang total fcr tu ngay moved in
                switch (gender) {
                    // Mixed birds use the merged list from day 0 through daysInHouse.
                    case Gender.AsHatched: { // CR dùng cho mixed
                        List<FcrRequestArg> allLocationFcrRequestArgs = new List<FcrRequestArg>();
                        allLocationFcrRequestArgs.AddRange(fcrAsHatchedRequestArgs);
                        allLocationFcrRequestArgs.AddRange(fcrFemaleMaleRequestArgs);
                        int startDay = 0;
                        int endDay = daysInHouse;
                        result = CalculateWeeklyFcrByArgs(allLocationFcrRequestArgs, startDay, endDay);
                        break;
                    }

                    case Gender.Male:
                    case Gender.Female: {
                        #region CR giống như quá trình tính Total Fcr
                        // Example: endBatchDay 21 gives a before-move window starting at day 14
                        // and ending at 20 for a Move.
                        var asHatchedStartDay = endBatchDay - numberOfDays; // move in: 7, 14--> 20 (includes)
                        int asHatchedEndDay = weekEndDay; //giữ nguyên, vì vẫn là tính đỗi tượng con cha me
                        // For other activities the window stops daysInHouse days earlier. With 21,
                        // 3 days in house and a non-Move activity, that is day 17.
                        if (activityType != ActivityType.Move) { //for mating move out, move date -1
                            asHatchedEndDay = weekEndDay - daysInHouse;
                        }
                        // These two lookups read the list in its given order rather than sorting
                        // by BatchDay, so the rows are expected in day order. Either lookup yields
                        // 0 when no weighed row matches.
                        decimal asHatchedStartWeight = fcrAsHatchedRequestArgs.FirstOrDefault(p => p.Weight != null && p.BatchDay >= asHatchedStartDay)?.Weight ?? 0;
                        decimal asHatchedEndWeight = fcrAsHatchedRequestArgs.LastOrDefault(p => p.Weight != null && p.BatchDay <= asHatchedEndDay)?.Weight ?? 0;
                        asHatchedFcr = CalculateWeeklyFcrByArgs(fcrAsHatchedRequestArgs, asHatchedStartDay, asHatchedEndDay);
                        #endregion

                        #region CR giống như quá trình tính Total Fcr
                        int startDayAfterMove = endBatchDay - daysInHouse;
                        int endDayAfterMove = weekEndDay;
                        // Without a move weight, the last before-move weight stands in as the
                        // weight that carries the earlier feed forward.
                        if (animalWeight == null) {
                            animalWeight = asHatchedEndWeight;
                        }
                        // The after-move window runs from endBatchDay - daysInHouse to the day
                        // before endBatchDay; with 21 and 3, that is days 18 to 20.
                        femaleMaleFcr = CalculateWeeklyFemaleMaleFcr(fcrAsHatchedRequestArgs, fcrFemaleMaleRequestArgs, asHatchedFcr,
                           animalWeight, asHatchedStartWeight, daysInHouse, startDayAfterMove, endDayAfterMove);

                        #endregion

                        femaleMaleAge1DayFcr = femaleMaleFcr;
                        // The same fallback as the total figure: an after-move ratio of 0 reports
                        // the before-move ratio instead.
                        result = femaleMaleAge1DayFcr == 0 ? asHatchedFcr : femaleMaleAge1DayFcr;
                        break;
                    }
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// An empty goal list returns 0. A goal list where no row is weighed at the start or the
        /// end of the week returns null instead of 0.
        /// </summary>
        public static decimal? GetWeeklyFcrGoal(IEnumerable<FcrRequestArg> fcrGoalRequestArgs, int endBatchDay, decimal referenceFactor) {
            int numberOfDays = 7;
            // Any() throws on a null list, so callers must pass an empty sequence rather than
            // null.
            if (fcrGoalRequestArgs.Any()) {
                var startWeekDay = endBatchDay - numberOfDays;
                var endWeekDay = endBatchDay - 1;
                decimal? result = null;
                var sumOfTotalFcrFeedConumption = fcrGoalRequestArgs.Where(p => (p.BatchDay >= startWeekDay && p.BatchDay <= endWeekDay)).Sum(a =>
                        a.FeedConsumption == null ? 0 : a.FeedConsumption
                );
                // Here the start weight has no 0 fallback, so a week with no weighed row at or
                // after its first day leaves the result null.
                decimal? startWeight = (fcrGoalRequestArgs.OrderBy(a => a.BatchDay)).FirstOrDefault((p) => p.Weight != null && p.BatchDay >= startWeekDay)?.Weight;
                decimal? endWeight = (fcrGoalRequestArgs.OrderBy(a => a.BatchDay)).LastOrDefault((p) => p.Weight != null && p.BatchDay <= endWeekDay)?.Weight;

                // Feed and both weights are scaled by (1 + referenceFactor) before the gain and
                // the ratio are taken, as in the total goal.
                if (startWeight != null && endWeight != null) {
                    sumOfTotalFcrFeedConumption += sumOfTotalFcrFeedConumption * referenceFactor;
                    startWeight += startWeight * referenceFactor;
                    endWeight += endWeight * referenceFactor;
                    endWeight -= startWeight;
                    if (endWeight != null && endWeight > 0) {
                        return result = sumOfTotalFcrFeedConumption / endWeight;
                    }
                    // A gain of zero or less turns the null result into 0.
                    result = 0;
                }
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 for an empty list, for a missing start or end weight, or for a gain that is
        /// not positive. Both ends of the window are inclusive.
        /// </summary>
        static decimal? CalculateWeeklyFcrByArgs(IEnumerable<FcrRequestArg> fcrArgs, int startDay, int endDay) {
            decimal? result = 0;
            if (fcrArgs.Any()) {
                var sumOfTotalFcrFeedConumption = fcrArgs.Where(p => (p.BatchDay >= startDay && p.BatchDay <= endDay)).Sum(a =>
                        a.FeedConsumption == null ? 0 : a.FeedConsumption
                );
                // Start and end weights are the first and last weighed rows inside the window
                // after sorting by BatchDay. A missing one yields 0 rather than a result built on
                // a zero weight.
                decimal? startWeight = (fcrArgs.OrderBy(a => a.BatchDay)).FirstOrDefault((p) => p.Weight != null && p.BatchDay >= startDay)?.Weight;
                decimal? endWeight = (fcrArgs.OrderBy(a => a.BatchDay)).LastOrDefault((p) => p.Weight != null && p.BatchDay <= endDay)?.Weight;

                if (startWeight != null && endWeight != null) {
                    endWeight -= startWeight;
                    if (endWeight != null && endWeight > 0) {
                        return result = sumOfTotalFcrFeedConumption / endWeight;
                    }
                }
                return result = 0;
            }
            return result;
        }

        /// <summary>
        /// The before-move ratio is applied only to the weight gained before the move, from
        /// initialWeight up to animalWeight. The divisor is the gain from initialWeight to the last
        /// after-move weight.
        /// </summary>
        static decimal? CalculateWeeklyFemaleMaleFcr(IEnumerable<FcrRequestArg> fcrAsHatchedRequestArgs,
                                    IEnumerable<FcrRequestArg> fcrFemaleMaleRequestArgs,
                                    decimal? fcrBeforeMoved,
                                    decimal? animalWeight,
                                    decimal? initialWeight,
                                     int daysInHouse,
                                    int startDayAfterMove,
                                    int endDayAfterMove
        ) {
            decimal? result = 0;
            // This means fcrFemaleMaleRequestArgs.Count may greater than daysInHouse+1 record because this location was weighted
            if (fcrFemaleMaleRequestArgs != null && fcrFemaleMaleRequestArgs.Count() > 0 && animalWeight != null) {
                // Example: a ratio of 1.5 over a gain from 1.2 to 2.0 gives 1.2 carried feed.
                // Adding 3.0 after-move feed makes 4.2.
                var totalFeedConsumption = ((fcrBeforeMoved ?? 0) * (animalWeight - initialWeight)) + fcrFemaleMaleRequestArgs.Where(p => (p.BatchDay >= startDayAfterMove && p.BatchDay <= endDayAfterMove)).Sum(a =>
                            a.FeedConsumption == null ? 0 : a.FeedConsumption
                );

                var endWeight = (fcrFemaleMaleRequestArgs.OrderBy(a => a.BatchDay)).LastOrDefault(((p) => p.Weight != null && p.BatchDay <= endDayAfterMove))?.Weight;
                if (initialWeight != null && endWeight != null) {
                    // Continuing the example, an end weight of 3.0 gives a gain of 1.8 and a ratio
                    // of about 2.33. A gain of zero or less returns 0.
                    var weightDelta = endWeight - initialWeight;
                    if (weightDelta != null && weightDelta > 0) {
                        return result = totalFeedConsumption / weightDelta;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the seven-day window does not have exactly one complete row per day.
        /// For Male and Female with a short stay, the window is split between the two lists.
        /// </summary>
        public static bool GetWeeklyFcrError(IEnumerable<FcrRequestArg> fcrAsHatchedRequestArgs,
                                    IEnumerable<FcrRequestArg> fcrFemaleMaleRequestArgs,
                                    Gender gender,
                                    int daysInHouse,
                                    int endBatchDay
        ) {
            var isError = false;
            int numberOfDays = 7; // always 7 days
            int numberOfDaysExcludeMoveOutDay = 7; // always 7 days

            int startDay = endBatchDay - numberOfDays;
            int endDay = endBatchDay - 1;

            int asHatchedStartDay = 0;
            int asHatchedEndDay = 0;
            int femaleMaleStartDay = 0;
            int femaleMaleEndDay = 0;

            switch (gender) {
                case Gender.AsHatched: {
                    asHatchedStartDay = startDay;
                    asHatchedEndDay = endDay;
                    if (fcrAsHatchedRequestArgs.Where(p =>
                        p.FeedConsumption != null && p.Weight != null &&
                        p.BatchDay >= asHatchedStartDay && p.BatchDay <= asHatchedEndDay
                    ).Count() != numberOfDaysExcludeMoveOutDay) {
                        isError = true;
                    }
                    break;
                }

                case Gender.Male:
                case Gender.Female: {
                    // Example: endBatchDay 21 with 3 days in house. The before-move rows must
                    // cover days 14 to 17, and the after-move rows days 18 to 20.
                    if (daysInHouse < numberOfDays) {
                        asHatchedStartDay = startDay;
                        // remove move out day
                        asHatchedEndDay = endBatchDay - daysInHouse;
                        femaleMaleStartDay = asHatchedEndDay;
                        femaleMaleEndDay = endBatchDay - 1;
                        int numberOfFemaleMaleRecord = daysInHouse;
                        // The two expected counts always add up to seven: 7 - daysInHouse before
                        // the move and daysInHouse after it.
                        int numberOfAsHatchedFemaleMaleRecord = numberOfDays - daysInHouse;

                        var asHatchedFcrRequestArgsCalulatePeriod = fcrAsHatchedRequestArgs.Where(p =>
                            p.FeedConsumption != null && p.Weight != null &&
                            p.BatchDay >= asHatchedStartDay && p.BatchDay <= asHatchedEndDay - 1
                        );
                        var fcrFemaleMaleRequestArgsCalulatePeriod = fcrFemaleMaleRequestArgs.Where(p =>
                            p.FeedConsumption != null && p.Weight != null &&
                            p.BatchDay >= femaleMaleStartDay && p.BatchDay <= femaleMaleEndDay
                        );

                        // Both checks run, so either list being short, or having an extra row,
                        // flags the week.
                        if (asHatchedFcrRequestArgsCalulatePeriod.Count() != numberOfAsHatchedFemaleMaleRecord) {
                            isError = true;
                        }
                        if (fcrFemaleMaleRequestArgsCalulatePeriod.Count() != numberOfFemaleMaleRecord) {
                            isError = true;
                        }
                    } else if (fcrFemaleMaleRequestArgs.Where(p =>
                        p.FeedConsumption != null && p.Weight != null &&
                        p.BatchDay >= startDay && p.BatchDay <= endDay
                    ).Count() != numberOfDaysExcludeMoveOutDay) {
                        // After a week or more in the house, only the after-move list is checked,
                        // and it needs seven complete rows in the window.
                        isError = true;
                    }
                    break;
                }

                default:
                    break;
            }
            return isError;
        }
    }
}
