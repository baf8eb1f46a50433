/*
 * Computes silo feed figures: delivery totals, a silo's current fill level from its last fill
 * reading plus later deliveries minus later consumption, daily feed use, and an empty-date
 * forecast in ticks. CalculateSiloDetailForMachineData works per farm. It reads occupied
 * locations, silo fill-level records and daily location consumption aggregates. It then assigns
 * each daily aggregate to a silo and derives today's unload, the latest fill level and an empty
 * forecast from the last seven days' average. Each member is static and keeps no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;

namespace MILEZO.MOB.Data.Silo
{
    public class SiloCalculation
    {

        /// <summary>
        /// Records with no Amount add zero, so an empty or all-null sequence sums to 0.
        /// </summary>
        public static decimal CalculateTotalFeedDelivery(IEnumerable<SiloFeedDelivery> inputList)
        {
            return inputList.Sum(p => p.Amount.HasValue ? p.Amount.Value : 0);
        }

        public static decimal GetSiloCurrentFillLevel(SiloFillLevel latestFillLevel, IEnumerable<SiloFeedDelivery> feedDeliveryList, IEnumerable<ChickenBroilerFeedConsumption> chickenFeedConsumptionList,
          IEnumerable<TurkeyBroilerFeedConsumption> turkeyFeedConsumptionList, IEnumerable<DuckBroilerFeedConsumption> duckFeedConsumptionList, IEnumerable<LayerCommercialFeedConsumption> layerCommercialFeedConsumptionList)
        {
            decimal amount = 0;
            var startingTick = (long)0;
            decimal feedDeliveryTotal = 0;
            decimal feedConsTotal = 0;
            // With a usable fill reading, that reading is the baseline, and only deliveries at or
            // after its tick are added. Without one, the baseline is 0 and every delivery counts.
            // When Amount has a value, ActivityTick must have one too, or Value throws.
            if (latestFillLevel != null && latestFillLevel.Amount.HasValue)
            {
                amount = latestFillLevel.Amount.Value;
                startingTick = latestFillLevel.ActivityTick.Value;
                feedDeliveryTotal = CalculateTotalFeedDelivery(feedDeliveryList.Where(x => x.ActivityTick >= latestFillLevel.ActivityTick));
            }
            else
            {
                amount = 0;
                startingTick = 0;
                feedDeliveryTotal = CalculateTotalFeedDelivery(feedDeliveryList);
            }

            // Each species list adds only records at or after the baseline tick that carry both a
            // tick and a consumption value.
            feedConsTotal += chickenFeedConsumptionList.Where(p => p.ActivityTick >= startingTick &&
                              p.ActivityTick.HasValue && p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);

            feedConsTotal += turkeyFeedConsumptionList.Where(p => p.ActivityTick >= startingTick &&
                              p.ActivityTick.HasValue && p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);

            feedConsTotal += duckFeedConsumptionList.Where(p => p.ActivityTick >= startingTick &&
                              p.ActivityTick.HasValue && p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);

            feedConsTotal += layerCommercialFeedConsumptionList.Where(p => p.ActivityTick >= startingTick &&
                              p.ActivityTick.HasValue && p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);


            // Example: a reading of 1000 at tick T, 500 delivered after T and 300 consumed after T
            // gives 1000 + 500 - 300 = 1200.
            return amount + feedDeliveryTotal - feedConsTotal;
        }

        public static decimal CalculateFeedUnloadInADay(FarmTimeZoneHelper timezoneHelper, long tick, IEnumerable<ChickenBroilerFeedConsumption> chickenFeedList,
          IEnumerable<TurkeyBroilerFeedConsumption> turkeyFeedList, IEnumerable<DuckBroilerFeedConsumption> duckFeedList, IEnumerable<LayerCommercialFeedConsumption> layerCommercialFeedList)
        {
            // Both bounds come from the farm's local day containing the tick, expressed as UTC
            // ticks. Both comparisons below are inclusive.
            var startOfDay = timezoneHelper.GetUtcStartOfDayTick(tick);
            var endOfDay = timezoneHelper.GetUtcEndOfDayTick(tick);

            decimal total = 0;

            total += chickenFeedList.Where(p => p.ActivityTick >= startOfDay && p.ActivityTick <= endOfDay &&
                              p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);

            total += turkeyFeedList.Where(p => p.ActivityTick >= startOfDay && p.ActivityTick <= endOfDay &&
                              p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);

            total += duckFeedList.Where(p => p.ActivityTick >= startOfDay && p.ActivityTick <= endOfDay &&
                              p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);

            total += layerCommercialFeedList.Where(p => p.ActivityTick >= startOfDay && p.ActivityTick <= endOfDay &&
                              p.TotalFeedConsumption.HasValue).Sum(p => p.TotalFeedConsumption.Value);

            return total;
        }

        /// <summary>
        /// Returns -1 when yesterday's amount is zero or negative, which avoids a division by zero.
        /// Otherwise, for example, 600 / 200 gives 3 days.
        /// </summary>
        public static decimal CalculateEmptyForecastInDays(decimal amountYesterday, decimal currentFillLevel)
        {
            if (amountYesterday <= 0)
                return (decimal)(-1);

            return currentFillLevel / amountYesterday;
        }

        public static long? CalculateEmptyForcast(long startTime, decimal amountYesterday, decimal currentFillLevel)
        {
            var ecstactDays = CalculateEmptyForecastInDays(amountYesterday, currentFillLevel);

            // A negative day count means no forecast, so the caller gets null.
            if (ecstactDays < 0)
                return null;
            // The cast drops the fraction, so 2.7 days adds exactly 2 days of ticks to startTime.
            return startTime + ((long)ecstactDays * TimeSpan.TicksPerDay);
        }

        public static void CalculateSiloDetailForMachineData(DatabaseUnitOfWork readableDb, ProductionsHelper prodHelper,
            FarmTimeZoneHelper timezoneHelper, SiloFillLevelManager fillLevelManager, LocationManager locationManager, SiloManager siloManager, SiloLocationManager siloLocationManager, LocationFeedConsumptionDailyAggrManager feedAggrManager, string farmId, string siloId, out decimal? feedUnloadToday, out decimal? fillLevel, out long? emptyForecast)
        {
            // The earliest move-in across the farm's occupied locations bounds how far back fill
            // levels and consumption are read.
            var farmLocationList = locationManager.GetDataQueryByFarm(readableDb, farmId).ToList();

            var moveInTickList = new List<long>();
            foreach (var location in farmLocationList)
            {
                // Production data is taken at the current UTC time. Only locations in the Occupied
                // state contribute a move-in tick.
                var pdata = prodHelper.GetLocationProductionData(readableDb, location.Id, DateTime.UtcNow.Ticks);
                if (pdata.State == ProductionState.Occupied)
                {
                    moveInTickList.Add(pdata.MoveInTick);
                }
            }

            // If no location is occupied, a fixed tick is used as the earliest move-in.
            var minMoveInTick = moveInTickList.Count() > 0 ? moveInTickList.Min() : (long)8640000000000;
            // Starting one day before the earliest move-in keeps the readings from just before the
            // move-in day.
            var dayBeforeMoveIn = minMoveInTick - TimeSpan.TicksPerDay;

            var siloList = siloManager.GetDataQueryBySelectedFarm(readableDb).ToList();
            var siloIds = siloList.Select(x => x.Id).ToList();

            var feedDeliverQuery = fillLevelManager.GetAllQuery(readableDb);
            // Fill-level records for the selected farm's silos, newer than the day before move-in,
            // ordered newest first.
            var feedDeliveryList = feedDeliverQuery.Where(i => siloIds.Contains(i.SiloId) && i.ActivityTick > dayBeforeMoveIn)
                                                                    .OrderByDescending(x => x.ActivityTick).ToList();
            var farmAggrFeedConsumptionList = new List<LocationFeedConsumptionDailyAggr>();
            foreach (var location in farmLocationList)
            {
                // Each location's daily consumption aggregates run from the start of the day
                // before move-in to the end of today in farm time. They are then merged into one
                // farm-wide list.
                var locationFeed = feedAggrManager.GetDataByTickRange(readableDb, location.Id, timezoneHelper.GetUtcStartOfDayTick(dayBeforeMoveIn), timezoneHelper.GetUtcEndOfDayTick(DateTime.UtcNow.Ticks));
                farmAggrFeedConsumptionList.AddRange(locationFeed);
            }
            var farmSilo = siloLocationManager.GetAllQuery(readableDb).Where(i => i.FarmId == farmId);

            // Each daily aggregate gets a silo id, so the totals below can be filtered per silo.
            var farmAggrFeedSiloConsumptionList = PopulateSiloToMachineFeeds(feedDeliveryList, farmAggrFeedConsumptionList, farmSilo);

            var startOfDay = timezoneHelper.GetUtcStartOfDayTick(DateTime.UtcNow.Ticks);
            var startOfToday = timezoneHelper.GetUtcStartOfDayTick(DateTime.UtcNow.Ticks);
            var endOfToday = timezoneHelper.GetUtcEndOfDayTick(DateTime.UtcNow.Ticks);
            // Midnight seven farm-local days ago, converted to UTC ticks.
            var startDateOfSevenDaysAgo = timezoneHelper.ConvertTimeToUtc(DateTimeHelper.StartOfToday(timezoneHelper.FarmTimeZoneInfo ).AddDays(-7), timezoneHelper.FarmTimeZoneInfo).Ticks;


            var todayFeedSiloConsumptionList = FindMachineFeedByTickRange(farmAggrFeedSiloConsumptionList, startOfToday, endOfToday);
            // The seven-day window ends at the start of today, exclusive, so today's partial
            // consumption does not affect the average.
            var lastSevenDaysFeedSiloConsumptionList = FindMachineFeedByTickRange(farmAggrFeedSiloConsumptionList, startDateOfSevenDaysAgo, startOfToday);

            // Adds up today's aggregates assigned to this silo; with none, the result is 0.
            feedUnloadToday = todayFeedSiloConsumptionList.Where(t => t.SiloId == siloId).Sum(t => t.FeedAggrData.Sum);

            // The current fill level is the Amount of the silo's most recent fill-level record, or
            // null if the silo has none in the window.
            var currentFillLevelDoc = feedDeliveryList.Where(p => p.SiloId == siloId).OrderBy(p => p.ActivityTick).LastOrDefault();
            fillLevel = currentFillLevelDoc?.Amount;
            decimal? amountLast7DaysAverage = null;

            var lastSevenDaysFarmLoc = lastSevenDaysFeedSiloConsumptionList.Where(t => t.SiloId == siloId);
            if (lastSevenDaysFarmLoc != null && lastSevenDaysFarmLoc.Count() > 0)
            {
                // Averages over the matching aggregate entries, one per location and day. Two
                // locations feeding this silo at 100 a day each yield 14 entries averaging 100.
                amountLast7DaysAverage = lastSevenDaysFarmLoc.Average(t => t.FeedAggrData.Sum);
            }

            // A forecast needs a positive fill level and a positive average; otherwise
            // emptyForecast is null.
            if (fillLevel.HasValue && fillLevel.Value > 0
                && amountLast7DaysAverage.HasValue && amountLast7DaysAverage.Value > 0)
            {
                var emptyForecastInDays = amountLast7DaysAverage == null ? null : fillLevel.Value / amountLast7DaysAverage;
                // The day count is truncated: a fill of 1000 with an average of 300 gives 3.33, so
                // 3 days are added to the start of today.
                emptyForecast = startOfDay + ((long)emptyForecastInDays.Value * TimeSpan.TicksPerDay);
            }
            else
                emptyForecast = null;
        }
        /// <summary>
        /// Pairs one daily location aggregate with the silo it is charged to. The constructor keeps
        /// FeedAggrData non-null before it is assigned.
        /// </summary>
        private class ProductionSiloFeedMachineData
        {
            public string SiloId { get; set; }
            public LocationFeedConsumptionDailyAggr FeedAggrData { get; set; }

            public ProductionSiloFeedMachineData()
            {
                FeedAggrData = new LocationFeedConsumptionDailyAggr();
            }
        }
        /// <summary>
        /// If a location has exactly one silo link, the aggregate goes to that silo. Otherwise the
        /// silo chosen is the one whose last fill-level record before the aggregate's FromTick is
        /// the most recent. When no linked silo has such a record, or the location has no links,
        /// SiloId stays an empty string and matches no real silo in later filters.
        /// </summary>
        private static IEnumerable<ProductionSiloFeedMachineData> PopulateSiloToMachineFeeds(IEnumerable<SiloFillLevel> siloFillLevels, List<LocationFeedConsumptionDailyAggr> farmAggrFeeds, IEnumerable<SiloLocation> farmSilos)
        {
            var result = new List<ProductionSiloFeedMachineData>();
            foreach (var feed in farmAggrFeeds)
            {
                var prData = new ProductionSiloFeedMachineData();
                prData.FeedAggrData = feed;

                var locationFromSilos = farmSilos.Where(p => p.LocationId == feed.LocationId);

                // if only single silo is assign for location
                if (locationFromSilos.Count() == 1)
                {
                    prData.SiloId = locationFromSilos.First().SiloId;
                }
                else
                {
                    // if multple silos are assign for location
                    var targetSiloTick = (long)DateTime.MinValue.Ticks;
                    // Because the comparison below is strict, the first silo found keeps the
                    // aggregate when two silos have readings at the same tick.
                    var targetSiloId = string.Empty;
                    foreach (var locationSilo in locationFromSilos)
                    {
                        // Only readings strictly before the aggregate's start count, so a reading
                        // taken during that day does not decide where the day's feed came from.
                        var siloFill = siloFillLevels.Where(p => p.SiloId == locationSilo.SiloId && p.ActivityTick < feed.FromTick).OrderBy(a => a.ActivityTick).LastOrDefault();

                        if (siloFill != null
                            && siloFill.ActivityTick > targetSiloTick)
                        {
                            targetSiloTick = siloFill.ActivityTick.Value;
                            targetSiloId = siloFill.SiloId;
                        }
                    }
                    prData.SiloId = targetSiloId;
                }
                result.Add(prData);
            }
            return result;
        }

        /// <summary>
        /// The window is inclusive at startTick and exclusive at endTick, on FromTick only. Null
        /// input returns null rather than an empty sequence.
        /// </summary>
        private static IEnumerable<ProductionSiloFeedMachineData> FindMachineFeedByTickRange(IEnumerable<ProductionSiloFeedMachineData> result, long startTick, long endTick)
        {
            return result == null ? result :
                                result.Where(p => p.FeedAggrData.FromTick >= startTick &&
                                             p.FeedAggrData.FromTick < endTick);
        }
    }
}
