/*
 * Converts between a batch's day numbers and clock ticks, and reduces lists of raw daily inputs
 * (deaths, weights, egg weights and counts, temperature, humidity, feed and water) to single
 * nullable figures. The tick methods share one frame: day moveInAge begins at the midnight tick of
 * the move-in day, and each later batch day is one whole day further on. Each aggregate method
 * returns null for a null list or when no entry holds a value, so null means no data rather than
 * zero. No state is kept; every method works only on its arguments.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production;
using MOB.Common.Data.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Productions
{
    public static class ProductionCalculator
    {
        /// <summary>
        /// The first batch day starts at the actual move-in moment rather than at midnight; later
        /// days start at midnight, offset by batchDay minus moveInAge days. E.g. moveInAge 5,
        /// batchDay 7 gives moveInStartOfDayTick plus 2 days.
        /// </summary>
        public static long GetBatchDayStartTick(long moveInTick, long moveInStartOfDayTick, int moveInAge, int batchDay)
        {
            if (batchDay == moveInAge)
            {
                return moveInTick;
            }

            return moveInStartOfDayTick + TimeSpan.FromDays(batchDay).Ticks - TimeSpan.FromDays(moveInAge).Ticks;
        }

        public static long GetBatchDayEndTick(long moveInStartOfDayTick, int moveInAge, int batchDay)
        {
            // Returns the last tick of the day, one tick before the next midnight, so consecutive
            // days never share a tick. E.g. moveInAge 5, batchDay 5 gives moveInStartOfDayTick
            // plus one day minus one tick.
            return moveInStartOfDayTick + (TimeSpan.FromDays(batchDay + 1).Ticks - 1) - TimeSpan.FromDays(moveInAge).Ticks;
        }

        public static int GetBatchDayFromTick(long moveInStartOfDayTick, int moveInAge, long tick)
        {
            // Reverses the start-tick mapping: whole days elapsed since the move-in midnight, plus
            // moveInAge. TimeSpan.Days truncates toward zero, so a tick less than one day before
            // moveInStartOfDayTick also yields moveInAge.
            return TimeSpan.FromTicks(tick - moveInStartOfDayTick).Days + moveInAge;
        }

        public static long GetBatchDayCurrentTimeTick(TimeZoneInfo farmTimeZone, long moveInStartOfDayTick, int moveInAge, int batchDay)
        {
            // Uses midnight of the batch day even for the first day, unlike GetBatchDayStartTick,
            // then adds the current time of day in the farm's time zone, which moves the current
            // time onto that batch day.
            var tick = moveInStartOfDayTick + TimeSpan.FromDays(batchDay).Ticks - TimeSpan.FromDays(moveInAge).Ticks;
            var appTimeTicks = DateTimeHelper.DateTimeNow(farmTimeZone).TimeOfDay.Ticks;
            
            return tick + appTimeTicks;
        }

        public static int? GetTotalDeadBird<TDeadBirdModel>(IEnumerable<TDeadBirdModel>? inputList, Gender? gender = default)
            where TDeadBirdModel : IDeadBird
        {
            if (inputList is not null)
            {
                var totalDeadBird = default(decimal);

                // Casting gender to int? makes a null gender match only entries whose Gender is
                // null, not every entry.
                var genderBirds = inputList.Where(p => p.TotalDeath.HasValue && p.Gender == (int?)gender);

                // Summing nullable values gives 0 for an empty selection, and the total is cast to
                // int before it is stored.
                totalDeadBird = (int)genderBirds.Sum(p => p.TotalDeath)!.Value;

                // A zero total is returned as null, so no deaths and no records look the same to
                // callers.
                return totalDeadBird == decimal.Zero ? default(int?) : (int)totalDeadBird;
            }

            return default;
        }

        public static decimal? GetAverageWeight<TWeightModel>(IEnumerable<TWeightModel>? inputList)
            where TWeightModel : IWeight
        {
            if (inputList is not null)
            {
                // Entries without a weight are skipped rather than counted as zero; e.g. 1.8, null
                // and 2.0 average to 1.9.
                var availableWeights = inputList.Where(p => p.WeightPerAnimal.HasValue);

                if (!availableWeights.Any())
                {
                    return default;
                }

                return availableWeights.Average(d => d.WeightPerAnimal!.Value);
            }

            return default;
        }

        public static decimal? GetAverageEggWeight<TEggWeightModel>(IEnumerable<TEggWeightModel>? inputList)
            where TEggWeightModel : IEggWeight
        {
            if (inputList is not null)
            {
                // Egg counts and weights are summed separately across all entries, giving a pooled
                // average: 30 eggs weighing 1800 and 30 weighing 1860 give 3660 / 60 = 61, not the
                // mean of the per-entry averages.
                var numOfWeighedEggs = inputList.Where(p => p.NumOfWeighedEggs.HasValue).Any() ? inputList.Where(p => p.NumOfWeighedEggs.HasValue).Sum(d => d.NumOfWeighedEggs!.Value) : default(double?);
                var totalWeighedEggs = inputList.Where(p => p.TotalWeight.HasValue).Any() ? inputList.Where(p => p.TotalWeight.HasValue).Sum(d => d.TotalWeight!.Value) : default(decimal?);

                // Null if either sum had no source values; zero when the summed egg count is 0,
                // which avoids dividing by zero.
                return (numOfWeighedEggs != default && totalWeighedEggs != default) ? numOfWeighedEggs != 0 ? totalWeighedEggs.Value / (decimal)numOfWeighedEggs.Value : decimal.Zero : default(decimal?);
            }

            return default;
        }

        public static int? GetTotalEggCount<TEggCountModel>(IEnumerable<TEggCountModel>? inputList)
            where TEggCountModel : IEggCount
        {
            if (inputList is not null)
            {
                var availableTotalEggCounts = inputList.Where(p => p.TotalEggCount.HasValue);

                if (!availableTotalEggCounts.Any())
                {
                    return default;
                }

                // Only entries with a count are summed, so the nullable Sum always has a value
                // here and the HasValue branch returns it.
                var sumOfTotalEggCount = availableTotalEggCounts.Sum(d => d.TotalEggCount);

                return sumOfTotalEggCount.HasValue ? (int?)sumOfTotalEggCount!.Value : default;
            }

            return default;
        }

        public static int? GetTotalClassAEggCount<TEggCountModel>(IEnumerable<TEggCountModel>? inputList)
            where TEggCountModel : IEggCount
        {
            if (inputList is not null)
            {
                // Same pattern as GetTotalEggCount, applied to the class A sums.
                var availableTotalEggCounts = inputList.Where(p => p.SumOfClassACount.HasValue);

                if (!availableTotalEggCounts.Any())
                {
                    return default;
                }

                var sumOfTotalEggCount = availableTotalEggCounts.Sum(d => d.SumOfClassACount);

                return sumOfTotalEggCount.HasValue ? (int?)sumOfTotalEggCount!.Value : default;
            }

            return default;
        }

        public static int? GetTotalClassBEggCount<TEggCountModel>(IEnumerable<TEggCountModel>? inputList)
            where TEggCountModel : IEggCount
        {
            if (inputList is not null)
            {
                // Same pattern as GetTotalEggCount, applied to the class B sums.
                var availableTotalEggCounts = inputList.Where(p => p.SumOfClassBCount.HasValue);

                if (!availableTotalEggCounts.Any())
                {
                    return default;
                }

                var sumOfTotalEggCount = availableTotalEggCounts.Sum(d => d.SumOfClassBCount);

                return sumOfTotalEggCount.HasValue ? (int?)sumOfTotalEggCount!.Value : default;
            }

            return default;
        }

        public static decimal? GetAverageTemperature(IEnumerable<LocationTemperature>? inputList)
        {
            if (inputList is not null)
            {
                // Readings without a value are left out of the average rather than treated as
                // zero.
                var availableTemperature = inputList.Where(p => p.TodayTemperature.HasValue);

                if (!availableTemperature.Any())
                {
                    return default;
                }

                return availableTemperature.Average(d => d.TodayTemperature!.Value);
            }

            return default;
        }

        public static decimal? GetAverageHumidity(IEnumerable<LocationHumidity>? inputList)
        {
            if (inputList is not null)
            {
                // Same rule as the temperature average: missing readings are excluded.
                var availableHumidity = inputList.Where(p => p.TodayHumidity.HasValue);

                if (!availableHumidity.Any())
                {
                    return default;
                }

                return availableHumidity.Average(d => d.TodayHumidity!.Value);
            }

            return default;
        }

        public static decimal? GetTotalFeedConsumptionPerBird<TFeedConsumptionModel>(IEnumerable<TFeedConsumptionModel>? inputList, int numberOfBirds)
            where TFeedConsumptionModel : IFeedConsumption
        {
            if (inputList is not null)
            {
                var availableFeedConsumption = inputList.Where(p => p.TotalFeedConsumption.HasValue);
                
                // Each entry is divided by numberOfBirds before summing, which matches dividing
                // the total: 500 and 300 over 100 birds give 8. A bird count of zero or less
                // yields null instead of a division by zero.
                return availableFeedConsumption.Any() ? availableFeedConsumption.Any() && numberOfBirds > 0 ? availableFeedConsumption.Sum(d => (d.TotalFeedConsumption!.Value / numberOfBirds)) : default(decimal?) : default;
            }

            return default;
        }
        public static decimal? GetTotalFeedConsumption<TFeedConsumptionModel>(IEnumerable<TFeedConsumptionModel>? inputList)
            where TFeedConsumptionModel : IFeedConsumption
        {
            if (inputList is not null)
            {
                var availableFeedConsumption = inputList.Where(p => p.TotalFeedConsumption.HasValue);

                // Null when no entry has a value; otherwise the plain total, not scaled by bird
                // count.
                return availableFeedConsumption.Any() ? availableFeedConsumption.Sum(d => d.TotalFeedConsumption!.Value) : default(decimal?);
            }

            return default;
        }

        public static decimal? GetTotalWaterConsumptionPerBird<TWaterConsumptionModel>(IEnumerable<TWaterConsumptionModel>? inputList, int numberOfBirds)
            where TWaterConsumptionModel : IWaterConsumption
        {
            if (inputList is not null)
            {
                var availableWaterConsumption = inputList.Where(p => p.TotalWaterConsumption.HasValue);

                // Same per-bird rule as feed: null when no entry has a value or when numberOfBirds
                // is zero or less.
                return availableWaterConsumption.Any() ? availableWaterConsumption.Any() && numberOfBirds > 0 ? availableWaterConsumption.Sum(d => (d.TotalWaterConsumption!.Value / numberOfBirds)) : default(decimal?) : default;
            }

            return default;
        }

        public static decimal? GetTotalWaterConsumption<TWaterConsumptionModel>(IEnumerable<TWaterConsumptionModel>? inputList)
            where TWaterConsumptionModel : IWaterConsumption
        {
            if (inputList is not null)
            {
                var availableWaterConsumption = inputList.Where(p => p.TotalWaterConsumption.HasValue);

                // Plain total of the entries that have a value, or null when none do.
                return availableWaterConsumption.Any() ? availableWaterConsumption.Sum(d => d.TotalWaterConsumption!.Value) : default(decimal?);
            }

            return default;
        }
    }
}
