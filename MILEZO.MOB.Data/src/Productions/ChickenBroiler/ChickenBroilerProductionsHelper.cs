/*
 * Works out the state of a broiler production at a location and fills per-batch-day figures for it
 * from tables queried through the DatabaseUnitOfWork. GetProductionData picks a root move-in, and
 * the ProductionData it fills supplies the root tick, bird count and batch day that the bird-count
 * and daily-data methods rely on. Bird counts start from the root bird count and subtract
 * dead-bird and move-out records in a tick window. The HandleDailyDatas overrides walk batch days
 * in chunks, fetch raw records once per chunk, then fill each day's entry in the shared datas
 * dictionary, falling back to daily aggregates when a day has no raw records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using SimpleInjector;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler
{
    /// <summary>
    /// Broiler version of the production helper, with the daily-data hooks for dead birds, feed,
    /// water and weight, and no-op egg hooks.
    /// </summary>
    public class ChickenBroilerProductionsHelper : BaseProductionsHelper
    {
        #region private dependencies

        /// <summary>
        /// Source of raw dead-bird records for HandleDailyDatasDeadBird, queried once per batch-day
        /// chunk.
        /// </summary>
        private readonly ChickenBroilerDeadBirdManager mDeadBirdManager;
        /// <summary>
        /// Raw weight records; HandleDailyDatasWeights falls back to mWeightDailyAggrManager on
        /// days that have none.
        /// </summary>
        private readonly ChickenBroilerWeightManager mWeightManager;
        /// <summary>
        /// Raw feed records, paired with mFeedConsumptionDailyAggrManager as the fallback for days
        /// without raw entries.
        /// </summary>
        private readonly ChickenBroilerFeedConsumptionManager mFeedConsumptionManager;
        /// <summary>
        /// Raw water records, paired with mWaterConsumptionDailyAggrManager as the fallback for
        /// days without raw entries.
        /// </summary>
        private readonly ChickenBroilerWaterConsumptionManager mWaterConsumptionManager;
        private readonly LocationWeightDailyAggrManager mWeightDailyAggrManager;
        private readonly LocationFeedConsumptionDailyAggrManager mFeedConsumptionDailyAggrManager;
        private readonly LocationWaterConsumptionDailyAggrManager mWaterConsumptionDailyAggrManager;

        #endregion private dependencies

        #region public methods

        /// <summary>
        /// Returns the birds present at tick as root bird count minus deaths and move-outs between
        /// the root tick and tick, both ends inclusive. Only Total is set; Female and Male stay as
        /// a new ProductionBirdCountData leaves them. Example: root count 1000, 20 dead and 100
        /// moved out in range gives Total 880.
        /// </summary>
        public override ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, long tick)
        {
            var result = new ProductionBirdCountData();

            // An empty location, or a tick before the root move-in, gets the untouched new result
            // instead of a count.
            if (prodData.State != ProductionState.Occupied || tick < prodData.RootActivityTick)
                return result;

            var start = prodData.RootActivityTick;
            var end = tick;

            result.Total = prodData.RootBirdCount;

            // Both lists are fetched for the whole window once; CalculateBirdCount filters them
            // again by the same bounds.
            var deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            var moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);

            CalculateBirdCount(result, deadBirdsDatas, moveOutDatas, start, end);

            return result;
        }

        /// <summary>
        /// Gives a running bird count per batch day from the root up to dayTo, keyed by batch day.
        /// Records are fetched once for root tick to end of dayTo, then each day subtracts only its
        /// own losses from the running total, so a day's value carries all earlier days' losses.
        /// </summary>
        public override Dictionary<int, ProductionBirdCountData> GetDailyBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData,
            int dayFrom, int dayTo)
        {
            var result = new Dictionary<int, ProductionBirdCountData>();

            // Non-occupied productions and an inverted day range both return an empty dictionary.
            if (prodData.State != ProductionState.Occupied || dayTo < dayFrom)
                return result;

            // init base total count
            var start = prodData.RootActivityTick;
            var end = GetBatchDayEndTick(prodData, dayTo);

            var deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            var moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);

            var dayBirdsCount = new ProductionBirdCountData { Total = prodData.RootBirdCount };
            // The loop starts at the root batch day whenever that is earlier than dayFrom, so
            // losses on days before dayFrom are subtracted first and those earlier days also
            // appear as keys. Example: RootBatchDay 0, dayFrom 5, dayTo 7 walks days 0 to 7 and
            // returns eight entries.
            var baseDay = Math.Min(prodData.RootBatchDay, dayFrom);
            for (var i = baseDay; i <= dayTo; i++)
            {
                var wholeDayFromTick = GetBatchDayStartTick(prodData, i);
                var wholeDayToTick = GetBatchDayEndTick(prodData, i);

                CalculateBirdCount(dayBirdsCount, deadBirdsDatas, moveOutDatas, wholeDayFromTick, wholeDayToTick);

                // Each day gets a copy, since dayBirdsCount keeps changing on later iterations and
                // a shared instance would make every entry show the final day's count.
                result[i] = new ProductionBirdCountData
                {
                    Total = dayBirdsCount.Total,
                    Female = dayBirdsCount.Female,
                    Male = dayBirdsCount.Male
                };
            }

            return result;
        }

        #endregion public methods

        /// <summary>
        /// Subtracts the dead and moved-out totals found between start and end, inclusive, from
        /// data.Total in place; Female and Male of data are not changed here.
        /// </summary>
        private void CalculateBirdCount(ProductionBirdCountData data, List<ChickenBroilerDeadBird> deadBirdsDatas,
            List<ChickenBroilerMoveOut> moveOutDatas, long start, long end)
        {
            var deadCount = GetDeadBirdsCount(deadBirdsDatas, start, end);
            var moveOutCount = GetMoveOutBirdsCount(moveOutDatas, start, end);

            data.Total -= deadCount.Total;
            data.Total -= moveOutCount.Total;
        }

        /// <summary>
        /// Loads every dead-bird record for the location with ActivityTick in the inclusive range
        /// start to end.
        /// </summary>
        private List<ChickenBroilerDeadBird> GetDeadBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<ChickenBroilerDeadBird>()
                .Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end).ToList();
        }

        /// <summary>
        /// Loads every move-out record for the location with ActivityTick in the inclusive range
        /// start to end.
        /// </summary>
        private List<ChickenBroilerMoveOut> GetMoveOutBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<ChickenBroilerMoveOut>()
                .Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end).ToList();
        }

        /// <summary>
        /// Sums TotalDeath over records inside start to end, counting a null TotalDeath as 0. Male
        /// and Female records also add to their own bucket; any other gender value adds to Total
        /// only, so Total can exceed Male plus Female.
        /// </summary>
        private ProductionBirdCountData GetDeadBirdsCount(List<ChickenBroilerDeadBird> deadBirdsDatas, long start, long end)
        {
            var result = new ProductionBirdCountData();

            foreach (var i in deadBirdsDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                var totalDeath = i.TotalDeath;
                switch (i.Gender)
                {
                    case (int)Gender.Male:
                        result.Male += (int)(totalDeath ?? 0);
                        break;

                    case (int)Gender.Female:
                        result.Female += (int)(totalDeath ?? 0);
                        break;
                }

                result.Total += (int)(totalDeath ?? 0);
            }

            return result;
        }

        /// <summary>
        /// Sums NumberOfAnimals of move-outs inside start to end into Total only; gender buckets
        /// stay 0.
        /// </summary>
        private ProductionBirdCountData GetMoveOutBirdsCount(List<ChickenBroilerMoveOut> moveOutDatas, long start, long end)
        {
            var result = new ProductionBirdCountData();

            foreach (var i in moveOutDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                result.Total += (int)i.NumberOfAnimals;
            }

            return result;
        }

        public override ActivityCategory Category => ActivityCategory.ChickenBroiler;

        /// <summary>
        /// The time zone helper and temperature and humidity managers go to the base class, which
        /// exposes mTimezoneHelper; the broiler-specific managers are kept here for the daily-data
        /// overrides.
        /// </summary>
        public ChickenBroilerProductionsHelper(FarmTimeZoneHelper timeZoneHelper, ChickenBroilerDeadBirdManager deadBirdManager,
            ChickenBroilerWeightManager weightManager, ChickenBroilerFeedConsumptionManager feedConsumptionManager,
            ChickenBroilerWaterConsumptionManager waterConsumptionManager, LocationWeightDailyAggrManager weightDailyAggrManager,
            LocationFeedConsumptionDailyAggrManager feedConsumptionDailyAggrManager,
            LocationWaterConsumptionDailyAggrManager waterConsumptionDailyAggrManager, LocationTemperatureManager temperatureManager,
            LocationHumidityManager humidityManager, LocationTemperatureDailyAggrManager temperatureDailyAggrManager,
            LocationHumidityDailyAggrManager humidityDailyAggrManager)
                : base(timeZoneHelper, temperatureManager, humidityManager, temperatureDailyAggrManager, humidityDailyAggrManager)
        {
            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mFeedConsumptionManager = feedConsumptionManager;
            mWaterConsumptionManager = waterConsumptionManager;
            mWeightDailyAggrManager = weightDailyAggrManager;
            mFeedConsumptionDailyAggrManager = feedConsumptionDailyAggrManager;
            mWaterConsumptionDailyAggrManager = waterConsumptionDailyAggrManager;
        }

        // list of activity type that related to calculate location birds count
        public override List<string> GetMovementActivitiesIds()
        {
            // The move-in id matches MoveInResId and the RootActivityType set on the root move-in,
            // so they must be changed together.
            return new List<string>
            {
                "broiler/moveins",
                "broiler/moveouts"
            };
        }

        /// <summary>
        /// Builds ProductionData for the location as of lastTick; State ends Occupied with root and
        /// move-in fields filled when a root move-in is found, and Empty otherwise.
        /// </summary>
        public override ProductionData GetProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick)
        {
            var result = new ProductionData
            {
                ProductionType = ProductionType.ChickenBroiler,
                LocationId = locationId,
                MomentTick = lastTick
            };

            HandleProductionProcess_GetRootActivity(readableDb, result, lastTick);

            return result;
        }

        /// <summary>
        /// Finds the latest house-empty activity at or before lastTick. With one, the root is the
        /// earliest move-in from that empty tick to lastTick; without one, the root is the earliest
        /// move-in at or before lastTick. Either result, possibly null, goes to
        /// HandleProductionProcess_SelectRootActivity.
        /// </summary>
        private void HandleProductionProcess_GetRootActivity(DatabaseUnitOfWork readableDb, ProductionData prodData, long lastTick)
        {
            // query the empty activity
            var emptyHouseActivity = readableDb.MergedDb.Connection.Table<ChickenBroilerHouseEmpty>()
                .Where(i => i.LocationId == prodData.LocationId && i.ActivityTick <= lastTick)
                .OrderByDescending(i => i.ActivityTick)
                .FirstOrDefault();

            if (emptyHouseActivity != null)
            {
                // This query is bounded by lastTick, so only a move-in between the last empty and
                // lastTick can be chosen as the root.
                var moveInActivity = readableDb.MergedDb.Connection.Table<ChickenBroilerMoveIn>()
                    .Where(i => i.LocationId == prodData.LocationId && i.MoveInTick >= emptyHouseActivity.ActivityTick
                        && i.MoveInTick <= lastTick)
                    .OrderBy(i => i.MoveInTick)
                    .FirstOrDefault();
                HandleProductionProcess_SelectRootActivity(readableDb, moveInActivity, prodData);
            }
            else
            {
                // No empty activity exists, so every move-in up to lastTick is a candidate and the
                // earliest one wins.
                var moveInActivity = readableDb.MergedDb.Connection.Table<ChickenBroilerMoveIn>()
                    .Where(i => i.LocationId == prodData.LocationId && i.MoveInTick <= lastTick)
                    .OrderBy(i => i.MoveInTick)
                    .FirstOrDefault();

                HandleProductionProcess_SelectRootActivity(readableDb, moveInActivity, prodData);
            }
        }

        /// <summary>
        /// A null move-in marks the production Empty and leaves all root fields unset; otherwise
        /// the move-in's fields are copied over.
        /// </summary>
        private void HandleProductionProcess_SelectRootActivity(DatabaseUnitOfWork readableDb, ChickenBroilerMoveIn moveIn,
            ProductionData prodData)
        {
            if (moveIn != null)
            {
                HandleProductionProcess_UpdateRootMoveIn(moveIn, prodData);
            }
            else
            {
                prodData.State = ProductionState.Empty;
            }
        }

        /// <summary>
        /// Copies the move-in onto prodData as both root activity and move-in details. MoveInTick,
        /// NumberOfAnimals and TargetMoveOutTick are read with .Value, which throws
        /// InvalidOperationException when any of them is null, so a chosen move-in must have all
        /// three set.
        /// </summary>
        private void HandleProductionProcess_UpdateRootMoveIn(ChickenBroilerMoveIn moveIn, ProductionData prodData)
        {
            prodData.RootActivityId = moveIn.Id;
            prodData.RootActivityTick = moveIn.MoveInTick.Value;
            // Start-of-day ticks come from the farm time zone helper and anchor later batch-day
            // tick calculations.
            prodData.RootActivityStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.MoveInTick.Value);
            prodData.RootActivityType = "broiler/moveins";

            // update bird count from mirror data
            prodData.RootBirdCount = moveIn.NumberOfAnimals.Value;
            prodData.RootGender = (Gender)moveIn.Gender;
            // A missing MoveInAge makes the root batch day 0, the first day GetDailyBirdsCount
            // counts from.
            prodData.RootBatchDay = moveIn.MoveInAge ?? 0;
            prodData.State = ProductionState.Occupied;

            prodData.MoveInId = moveIn.Id;
            prodData.Name = moveIn.Name;
            prodData.MoveInLocationId = moveIn.LocationId;
            prodData.MoveInTick = moveIn.MoveInTick.Value;
            prodData.MoveInStartOfDayTick = prodData.RootActivityStartOfDayTick;
            prodData.TargetMoveOutTick = moveIn.TargetMoveOutTick.Value;
            prodData.TargetMoveOutStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.TargetMoveOutTick.Value);
            prodData.MoveInBirds = moveIn.NumberOfAnimals.Value;
            prodData.MoveInGender = (Gender)moveIn.Gender;
            prodData.CurveProfileId = moveIn.CurveProfileId;
            prodData.ReferenceFactor = moveIn.ReferenceFactor ?? 0;
            prodData.MoveInAge = moveIn.MoveInAge ?? 0;
            prodData.SourceType = moveIn.SourceType;
        }

        #region handle task data processes

        /// <summary>
        /// Fills DeadBirds for each batch day from fromBatchDay up to the smaller of
        /// moveInfo.ToBatchDay and toBatchDay. Days are handled in chunks ending at
        /// GetNextBatchDayRange, with one query per chunk and per-day filtering in memory. datas
        /// must hold an entry for every day in range, as the indexer throws KeyNotFoundException
        /// otherwise.
        /// </summary>
        protected override void HandleDailyDatasDeadBird(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int fromBatchDayFrom, toBatchDayFrom;
            for (var i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = toBatchDayFrom + 1)
            {
                // Cancellation is checked once per chunk, before its query, not once per day.
                ct.ThrowIfCancellationRequested();

                fromBatchDayFrom = i;
                toBatchDayFrom = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                // The chunk window is clipped to the move's interval, so a move that starts
                // mid-day only counts records from its own ActivityTick onward and stops at
                // NextActivityTick.
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayFrom));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayFrom));

                var dataFrom1day = mDeadBirdManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                for (var j = fromBatchDayFrom; j <= toBatchDayFrom; j++)
                {
                    // Each day is clipped again the same way, so only the first and last day of
                    // the move interval can be partial days.
                    fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var filterredDatas = dataFrom1day.Where(x => x.ActivityTick >= fromTick && x.ActivityTick <= toTick);

                    // Dead birds are stored as Undefined gender only, not split into male and
                    // female.
                    datas[j].DeadBirds = new ProductionGenderedData
                    {
                        Undefined = ProductionCalculator.GetTotalDeadBird(filterredDatas)
                    };
                }
            }
        }

        /// <summary>
        /// Fills FeedConsumptionPerBird per batch day, using raw feed records when the day has any
        /// and the daily aggregate otherwise.
        /// </summary>
        protected override void HandleDailyDatasFeedConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData,
            MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            // Any null argument leaves datas untouched.
            if (readableDb == null || prodData == null || moveInfo == null || datas == null)
                return;

            int fromBatchDayFrom, toBatchDayFrom;
            for (var i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = toBatchDayFrom + 1)
            {
                ct.ThrowIfCancellationRequested();

                fromBatchDayFrom = i;
                toBatchDayFrom = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayFrom));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayFrom));

                var dataFrom1day = mFeedConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                // The aggregate query starts at the UTC start of day of fromTick rather than
                // fromTick itself, matching the per-day filter below, which looks for rows whose
                // FromTick is at or after that day start.
                var aggrDatas = mFeedConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId,
                    mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (var j = fromBatchDayFrom; j <= toBatchDayFrom; j++)
                {
                    fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var filterredDatas = dataFrom1day.Where(x => x.ActivityTick >= fromTick && x.ActivityTick <= toTick);

                    var result = new ProductionGenderedData();

                    // has raw
                    if (filterredDatas.Any())
                    {
                        // The raw path divides by the day's bird count, so datas[j].BirdCount must
                        // already be filled before this runs.
                        result.Undefined = ProductionCalculator.GetTotalFeedConsumptionPerBird(filterredDatas, datas[j].BirdCount.Total);
                    }
                    // get from aggr
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(fromTick);
                        // Takes the first aggregate row lying wholly inside the day, from its UTC
                        // start up to the clipped toTick.
                        var aggrData = aggrDatas
                            .Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= toTick)
                            .FirstOrDefault();
                        // A zero or negative bird count gives null instead of a division; no
                        // matching aggregate row also gives null through ?.. Example: Sum 500 and
                        // 1000 birds gives 0.5.
                        result.Undefined = datas[j].BirdCount.Total <= 0
                            ? (decimal?)null
                            : aggrData?.Sum / datas[j].BirdCount.Total;
                    }

                    datas[j].FeedConsumptionPerBird = result;
                }
            }
        }

        /// <summary>
        /// Same chunked raw-then-aggregate flow as the feed override, writing
        /// WaterConsumptionPerBird, but without a null-argument guard.
        /// </summary>
        protected override void HandleDailyDatasWaterConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData,
            MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int fromBatchDayFrom, toBatchDayFrom;
            for (var i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = toBatchDayFrom + 1)
            {
                ct.ThrowIfCancellationRequested();

                fromBatchDayFrom = i;
                toBatchDayFrom = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayFrom));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayFrom));

                var dataFrom1day = mWaterConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                var aggrDatas = mWaterConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId,
                    mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (var j = fromBatchDayFrom; j <= toBatchDayFrom; j++)
                {
                    fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var filterredDatas = dataFrom1day.Where(x => x.ActivityTick >= fromTick && x.ActivityTick <= toTick);

                    var result = new ProductionGenderedData();

                    if (filterredDatas.Any())
                    {
                        result.Undefined = ProductionCalculator.GetTotalWaterConsumptionPerBird(filterredDatas, datas[j].BirdCount.Total);
                    }
                    // get from aggr
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(fromTick);
                        var aggrData = aggrDatas.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= toTick).FirstOrDefault();
                        // Null for no birds or no aggregate row; otherwise the aggregate Sum
                        // divided by the day's bird count.
                        result.Undefined = datas[j].BirdCount.Total <= 0
                            ? (decimal?)null
                            : aggrData?.Sum / datas[j].BirdCount.Total;
                    }

                    datas[j].WaterConsumptionPerBird = result;
                }
            }
        }

        /// <summary>
        /// Same chunked flow writing Weights, using the average of raw weights or the aggregate
        /// Avg; bird count plays no part here.
        /// </summary>
        protected override void HandleDailyDatasWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int fromBatchDayFrom, toBatchDayFrom;
            for (var i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = toBatchDayFrom + 1)
            {
                ct.ThrowIfCancellationRequested();

                fromBatchDayFrom = i;
                toBatchDayFrom = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayFrom));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayFrom));

                var dataFrom1day = mWeightManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                var aggrDatas = mWeightDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId,
                    mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (var j = fromBatchDayFrom; j <= toBatchDayFrom; j++)
                {
                    fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var filterredDatas = dataFrom1day.Where(x => x.ActivityTick >= fromTick && x.ActivityTick <= toTick);

                    var result = new ProductionGenderedData();

                    if (filterredDatas.Any())
                    {
                        result.Undefined = ProductionCalculator.GetAverageWeight(filterredDatas);
                    }
                    // get from aggr
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(fromTick);
                        var aggrData = aggrDatas.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= toTick).FirstOrDefault();
                        // A day with neither raw weights nor an aggregate row gets a null
                        // Undefined weight.
                        result.Undefined = aggrData?.Avg;
                    }

                    datas[j].Weights = result;
                }
            }
        }

        /// <summary>
        /// Broilers have no egg data, so the egg weight fields in datas are left as they are.
        /// </summary>
        protected override void HandleDailyDatasEggWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            // do nothing
        }

        /// <summary>
        /// Egg counts are likewise not filled for broilers.
        /// </summary>
        protected override void HandleDailyDatasEggCounts(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            // do nothing
        }

        #endregion handle task data processes

        /// <summary>
        /// Same string as the move-in id in GetMovementActivitiesIds and the RootActivityType.
        /// </summary>
        protected override string MoveInResId => "broiler/moveins";

        /// <summary>
        /// An empty id, together with HandleMoveInfos_GetMove returning null, means no move
        /// activity between locations is looked up for broilers.
        /// </summary>
        protected override string MoveResId => string.Empty;

        /// <summary>
        /// Loads the move-in by its id from the merged database.
        /// </summary>
        protected override IMoveIn HandleMoveInfos_GetMoveIn(DatabaseUnitOfWork readableDb, ProductionData prodData, string moveInId)
        {
            return readableDb.MergedDb.Connection.Find<ChickenBroilerMoveIn>(moveInId);
        }

        /// <summary>
        /// Returns null for every target location, since broiler productions here have no move
        /// records.
        /// </summary>
        protected override IMove HandleMoveInfos_GetMove(DatabaseUnitOfWork readableDb, ProductionData prodData, string targetLocationId)
        {
            return null;
        }
    }
}
