/*
 * Works out the state and daily figures of a commercial layer flock housed at one location.
 * GetProductionData finds the root move-in and copies its figures into a ProductionData. The root
 * is the earliest move-in after the latest house-empty at or before the given tick, or the
 * earliest move-in at all if no house-empty exists; if no move-in qualifies, the production is
 * marked Empty. Bird counts start from the root count and subtract dead-bird and move-out records
 * read by tick range. The HandleDailyDatas overrides fill per-batch-day entries of a
 * caller-supplied dictionary, reading raw records once per chunk of days and using daily
 * aggregates where a day has no raw records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MOB.Common.DB;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data.Logs;

namespace MILEZO.MOB.Data.Productions.LayerCommercial
{
    /// <summary>
    /// Supplies the layer-commercial versions of the base helper's hooks; its only state is the
    /// injected managers, set once in the constructor and only read afterwards.
    /// </summary>
    public class LayerCommercialProductionsHelper : BaseProductionsHelper
    {
        /// <summary>
        /// Raw-input managers, each queried by location and tick range in the matching
        /// HandleDailyDatas method.
        /// </summary>
        private readonly LayerCommercialDeadBirdManager mDeadBirdManager;
        private readonly LayerCommercialWeightManager mWeightManager;
        private readonly LayerCommercialFeedConsumptionManager mFeedConsumptionManager;
        private readonly LayerCommercialWaterConsumptionManager mWaterConsumptionManager;
        private readonly LayerCommercialEggWeightManager mEggWeightManager;
        private readonly LayerCommercialEggCountManager mEggCountManager;
        /// <summary>
        /// Daily aggregate managers, used only when a batch day has no raw records; there is no
        /// egg-weight aggregate, so egg weights have no such fallback.
        /// </summary>
        private readonly LocationWeightDailyAggrManager mWeightDailyAggrManager;
        private readonly LocationFeedConsumptionDailyAggrManager mFeedConsumptionDailyAggrManager;
        private readonly LocationWaterConsumptionDailyAggrManager mWaterConsumptionDailyAggrManager;
        private readonly LocationEggCountDailyAggrManager mEggCountDailyAggrManager;

        /// <summary>
        /// Returns the live bird count at tick. If the production is not Occupied, or tick is
        /// earlier than the root move-in, the result is a fresh ProductionBirdCountData with
        /// nothing set. Otherwise, for example, 10000 birds moved in, 35 dead and 500 moved out
        /// between the move-in tick and tick (both inclusive) give Total 9465; Male and Female are
        /// not adjusted.
        /// </summary>
        public override ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, long tick)
        {
            var retVal = new ProductionBirdCountData();

            if (prodData.State != ProductionState.Occupied || tick < prodData.RootActivityTick)
                return retVal;

            // The window begins at the root move-in, so deaths or move-outs recorded at this
            // location before it are not subtracted.
            var start = prodData.RootActivityTick;
            var end = tick;

            retVal.Total = prodData.RootBirdCount;            

            var deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            var moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);

            CalculateBirdCount(retVal, deadBirdsDatas, moveOutDatas, start, end);

            return retVal;
        }

        /// <summary>
        /// Builds end-of-day bird totals keyed by batch day. All death and move-out records from
        /// the move-in to the end of dayTo are read once, then filtered per day in memory. The map
        /// is empty when the production is not Occupied or dayTo is before dayFrom.
        /// </summary>
        public override Dictionary<int, ProductionBirdCountData> GetDailyBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, int dayFrom, int dayTo)
        {
            var retVal = new Dictionary<int, ProductionBirdCountData>();

            if (prodData.State != ProductionState.Occupied || dayTo < dayFrom)
                return retVal;

            var start = prodData.RootActivityTick;
            var end = GetBatchDayEndTick(prodData, dayTo);

            var deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            var moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);

            var countData = new ProductionBirdCountData
            {
                Total = prodData.RootBirdCount
            };

            // The running total starts at the root batch day, so losses on days before dayFrom are
            // already subtracted when dayFrom is reached; those earlier days are also returned as
            // keys. For example RootBatchDay 20, dayFrom 25, dayTo 26 yields keys 20 through 26,
            // and day 25 reflects the losses of days 20 to 25.
            for (int i = Math.Min(prodData.RootBatchDay, dayFrom); i <= dayTo; i++)
            {
                var s = GetBatchDayStartTick(prodData, i);
                var e = GetBatchDayEndTick(prodData, i);
                // countData is a running total: each call subtracts only the losses inside day i,
                // so after the call it holds the count at the end of that day.
                CalculateBirdCount(countData, deadBirdsDatas, moveOutDatas, s, e);

                // A new object is stored so that later iterations, which keep changing countData,
                // do not alter entries already in the map. Female and Male are copied as they
                // stand, since CalculateBirdCount never changes them.
                retVal[i] = new ProductionBirdCountData
                {
                    Total = countData.Total,
                    Female = countData.Female,
                    Male = countData.Male,
                };
            }

            return retVal;
        }

        /// <summary>
        /// Subtracts from data.Total the deaths and move-outs whose tick lies in [start, end], both
        /// ends inclusive. The gendered dead-bird counts are computed but not applied, so data.Male
        /// and data.Female keep the values they came in with.
        /// </summary>
        private void CalculateBirdCount(ProductionBirdCountData data, List<LayerCommercialDeadBird> deadBirdsDatas, List<LayerCommercialMoveOut> moveOutDatas, long start, long end)
        {
            var deadBirds = GetDeadBirdsCount(deadBirdsDatas, start, end);
            var moveOutBirds = GetMoveOutBirdsCount(moveOutDatas, start, end);

            data.Total -= (deadBirds.Total + moveOutBirds.Total);
        }

        /// <summary>
        /// Reads every dead-bird record of the location with a tick in [start, end], both ends
        /// inclusive, from the merged database, so callers can filter the list repeatedly without
        /// further queries.
        /// </summary>
        private List<LayerCommercialDeadBird> GetDeadBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<LayerCommercialDeadBird>()
                                .Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end)
                                .ToList();
        }

        /// <summary>
        /// Same query as GetDeadBirdsData, run over move-out records.
        /// </summary>
        private List<LayerCommercialMoveOut> GetMoveOutBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<LayerCommercialMoveOut>()
                                .Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end)
                                .ToList();
        }

        /// <summary>
        /// Sums deaths in [start, end] from an already loaded list. A null TotalDeath counts as 0,
        /// and the decimal is cast to int, dropping any fraction, so 2.7 adds 2. Male and Female
        /// records also add to their own field; any other gender, or none, adds to Total only.
        /// </summary>
        private ProductionBirdCountData GetDeadBirdsCount(List<LayerCommercialDeadBird> deadBirdsDatas, long start, long end)
        {
            var retVal = new ProductionBirdCountData();
            var applicableDatas = deadBirdsDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList();

            foreach (var data in applicableDatas)
            {
                decimal? deadTotal = data.TotalDeath ?? 0;
                var deadGender = (Gender?) data.Gender;

                switch (deadGender)
                {
                    case Gender.Male:
                        retVal.Male += (int) deadTotal;
                        break;
                    case Gender.Female:
                        retVal.Female += (int) deadTotal;
                        break;
                }

                retVal.Total += (int) deadTotal;
            }

            return retVal;
        }

        /// <summary>
        /// Sums NumberOfAnimals, cast to int, over the move-outs in [start, end]; only Total is
        /// filled, as no gender is read from a move-out.
        /// </summary>
        private ProductionBirdCountData GetMoveOutBirdsCount(List<LayerCommercialMoveOut> moveOutDatas, long start, long end)
        {
            var retVal = new ProductionBirdCountData();
            var applicableDatas = moveOutDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList();

            foreach (var data in applicableDatas)
            {
                retVal.Total += (int) data.NumberOfAnimals;
            }

            return retVal;
        }

        public override ActivityCategory Category => ActivityCategory.LayerCommercial;

        /// <summary>
        /// Five dependencies go to the base class (the timezone helper and the temperature and
        /// humidity managers); the rest are kept in the readonly fields for the overrides below.
        /// </summary>
        public LayerCommercialProductionsHelper(FarmTimeZoneHelper timeZoneHelper,
            LayerCommercialDeadBirdManager deadBirdManager,
            LayerCommercialWeightManager weightManager,
            LayerCommercialFeedConsumptionManager feedConsumptionManager,
            LayerCommercialWaterConsumptionManager waterConsumptionManager,
            LayerCommercialEggWeightManager eggWeightManager,
            LayerCommercialEggCountManager eggCountManager,
            LocationWeightDailyAggrManager weightDailyAggrManager,
            LocationFeedConsumptionDailyAggrManager feedConsumptionDailyAggrManager,
            LocationWaterConsumptionDailyAggrManager waterConsumptionDailyAggrManager,
            LocationTemperatureManager temperatureManager,
            LocationHumidityManager humidityManager,
            LocationTemperatureDailyAggrManager temperatureDailyAggrManager,
            LocationHumidityDailyAggrManager humidityDailyAggrManager,
            LocationEggCountDailyAggrManager eggCountDailyAggrManager)
            : base(timeZoneHelper, temperatureManager, humidityManager, temperatureDailyAggrManager, humidityDailyAggrManager)
        {
            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mFeedConsumptionManager = feedConsumptionManager;
            mWaterConsumptionManager = waterConsumptionManager;
            mEggWeightManager = eggWeightManager;
            mEggCountManager = eggCountManager;
            mWeightDailyAggrManager = weightDailyAggrManager;
            mFeedConsumptionDailyAggrManager = feedConsumptionDailyAggrManager;
            mWaterConsumptionDailyAggrManager = waterConsumptionDailyAggrManager;
            mEggCountDailyAggrManager = eggCountDailyAggrManager;
        }

        /// <summary>
        /// Resource ids of the activities that bring birds into or take them out of a
        /// layer-commercial location; a new list is built on each call.
        /// </summary>
        public override List<string> GetMovementActivitiesIds()
        {
            return new List<string>
            {
                "layercommercial/moveins",
                "layercommercial/moveouts"
            };
        }

        /// <summary>
        /// Resolves the production at the location as of lastTick. Only type, location and moment
        /// are set here; State and every root field are filled by the root-activity lookup.
        /// </summary>
        public override ProductionData GetProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick)
        {
            var retVal = new ProductionData
            {
                ProductionType = ProductionType.LayerCommercial,
                LocationId = locationId,
                MomentTick = lastTick
            };

            HandleProductionProcess_GetRootActivity(readableDb, retVal, lastTick);

            return retVal;
        }

        private void HandleProductionProcess_GetRootActivity(DatabaseUnitOfWork readableDb, ProductionData prodData, long lastTick)
        {
            // The most recent house-empty at or before lastTick bounds the search: only move-ins
            // at or after it are considered, so earlier move-ins at this location cannot become
            // the root.
            var emptyHouseActivity = readableDb.MergedDb.Connection.Table<LayerCommercialHouseEmpty>().Where(i => i.LocationId == prodData.LocationId && i.ActivityTick <= lastTick)
                .OrderByDescending(i => i.ActivityTick).FirstOrDefault();

            if (emptyHouseActivity != null)
            {
                // The earliest move-in on or after that house-empty and at or before lastTick.
                var mileIn = readableDb.MergedDb.Connection.Table<LayerCommercialMoveIn>().Where(i => i.LocationId == prodData.LocationId && i.MoveInTick >= emptyHouseActivity.ActivityTick && i.MoveInTick <= lastTick)
                    .OrderBy(i => i.MoveInTick).FirstOrDefault();

                HandleProductionProcess_SelectRootActivity(readableDb, mileIn, prodData);
            }
            else
            {
                // With no house-empty recorded up to lastTick, the root is the earliest move-in of
                // the location at or before lastTick, not the latest.
                var moveIn = readableDb.MergedDb.Connection.Table<LayerCommercialMoveIn>().Where(i => i.LocationId == prodData.LocationId && i.MoveInTick <= lastTick)
                    .OrderBy(i => i.MoveInTick).FirstOrDefault();

                HandleProductionProcess_SelectRootActivity(readableDb, moveIn, prodData);
            }
        }

        /// <summary>
        /// A missing move-in marks the production Empty and leaves the root fields unset; otherwise
        /// the move-in becomes the root and the production Occupied.
        /// </summary>
        private void HandleProductionProcess_SelectRootActivity(DatabaseUnitOfWork readableDb, LayerCommercialMoveIn moveIn, ProductionData prodData)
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
        /// Copies the root move-in into prodData. MoveInTick, NumberOfAnimals, Gender and
        /// TargetMoveOutTick are read with .Value, so a move-in with any of them null throws
        /// InvalidOperationException; MoveInAge and ReferenceFactor fall back to their default when
        /// null.
        /// </summary>
        private void HandleProductionProcess_UpdateRootMoveIn(LayerCommercialMoveIn moveIn, ProductionData prodData)
        {
            prodData.RootActivityId = moveIn.Id;
            prodData.RootActivityTick = moveIn.MoveInTick.Value;
            prodData.RootActivityStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.MoveInTick.Value);
            prodData.RootActivityType = "layercommercial/moveins";
            prodData.RootBirdCount = moveIn.NumberOfAnimals.Value;
            prodData.RootGender = (Gender) moveIn.Gender.Value;
            // The batch day of the move-in is the age at move-in, so a flock moved in at age 112
            // starts at batch day 112; with no age it starts at 0.
            prodData.RootBatchDay = moveIn.MoveInAge.GetValueOrDefault();
            prodData.State = ProductionState.Occupied;
            prodData.MoveInId = moveIn.Id;
            prodData.Name = moveIn.Name;
            prodData.MoveInLocationId = moveIn.LocationId;
            prodData.MoveInTick = moveIn.MoveInTick.Value;
            // Root and move-in are the same activity for this production type, so the start-of-day
            // tick is reused rather than computed again.
            prodData.MoveInStartOfDayTick = prodData.RootActivityStartOfDayTick;
            prodData.TargetMoveOutTick = moveIn.TargetMoveOutTick.Value;
            prodData.TargetMoveOutStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.TargetMoveOutTick.Value);
            prodData.MoveInBirds = moveIn.NumberOfAnimals.Value;
            prodData.MoveInGender = (Gender) moveIn.Gender.Value;
            prodData.CurveProfileId = moveIn.CurveProfileId;
            prodData.ReferenceFactor = moveIn.ReferenceFactor.GetValueOrDefault();
            prodData.MoveInAge = moveIn.MoveInAge.GetValueOrDefault();
            prodData.SourceType = moveIn.SourceType;
        }

        /// <summary>
        /// Fills DeadBirds for each batch day from fromBatchDay up to the smaller of toBatchDay and
        /// moveInfo.ToBatchDay. Days are handled in chunks, with one query per chunk and an
        /// in-memory filter per day. Every day in that span must already have an entry in datas, or
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        protected override void HandleDailyDatasDeadBird(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int nextFromBatchDay;
            // The increment first moves i to the last day of the chunk just handled, then i++
            // steps past it. For example, if GetNextBatchDayRange(3, ...) returned 5, days 3 to 5
            // are done together and the next chunk starts at 6.
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = nextFromBatchDay, i++)
            {
                ct.ThrowIfCancellationRequested();

                var currentFromBatchDay = i;
                nextFromBatchDay = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                // Tick bounds are clamped to the move's span, ActivityTick to NextActivityTick, so
                // records outside it are not read even when the batch days reach past it.
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, currentFromBatchDay));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, nextFromBatchDay));
                var dbDatas = mDeadBirdManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);

                for (int j = currentFromBatchDay; j <= nextFromBatchDay; j++)
                {
                    // The same clamping applied to a single day; on the first or last day of the
                    // move, the window covers only part of the day.
                    var s = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    var e = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var datasInBatchDay = dbDatas.Where(x => x.ActivityTick >= s && x.ActivityTick <= e);

                    // Undefined holds all deaths of the day. AsHatched holds only those recorded
                    // with Gender.AsHatched.
                    datas[j].DeadBirds = new ProductionGenderedData
                    {
                        Undefined = ProductionCalculator.GetTotalDeadBird(datasInBatchDay),
                        AsHatched = ProductionCalculator.GetTotalDeadBird(datasInBatchDay, Gender.AsHatched),
                        Male = ProductionCalculator.GetTotalDeadBird(datasInBatchDay, Gender.Male),
                        Female = ProductionCalculator.GetTotalDeadBird(datasInBatchDay, Gender.Female),
                    };
                }
            }
        }

        /// <summary>
        /// Same chunked walk as HandleDailyDatasDeadBird, writing feed consumption per bird into
        /// AsHatched only. Unlike the other handlers, it returns without doing anything when any
        /// reference argument is null.
        /// </summary>
        protected override void HandleDailyDatasFeedConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            if (readableDb == null || prodData == null || moveInfo == null || datas == null) return;

            int nextFromBatchDay;
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = nextFromBatchDay, i++)
            {
                ct.ThrowIfCancellationRequested();

                var currentFromBatchDay = i;
                nextFromBatchDay = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, currentFromBatchDay));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, nextFromBatchDay));
                var dbDatas = mFeedConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                // The aggregate query starts at the start of the day containing fromTick rather
                // than at fromTick itself, which matches the start-of-day bound used in the
                // per-day filter below.
                var aggregateds = mFeedConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId, mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (int j = currentFromBatchDay; j <= nextFromBatchDay; j++)
                {
                    var s = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    var e = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var datasInBatchDay = dbDatas.Where(x => x.ActivityTick >= s && x.ActivityTick <= e);

                    var genderedData = new ProductionGenderedData();

                    // Raw records take precedence. Their per-bird value uses the day's bird total
                    // already in datas[j].BirdCount, so BirdCount must be set before this runs.
                    if (datasInBatchDay.Any())
                    {
                        genderedData.AsHatched = ProductionCalculator.GetTotalFeedConsumptionPerBird(datasInBatchDay, datas[j].BirdCount.Total);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(s);
                        // Without raw records, the first aggregate lying wholly between the start
                        // of the day and e is used. On a day cut short by NextActivityTick, an
                        // aggregate ending after e does not match.
                        var aggregated = aggregateds.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= e).FirstOrDefault();

                        // The aggregate Sum is divided by the day's bird total, so 20000 over
                        // 10000 birds gives 2. A total of zero or below, or no matching aggregate,
                        // leaves AsHatched null.
                        genderedData.AsHatched = datas[j].BirdCount.Total <= 0 ? null : (aggregated?.Sum / datas[j].BirdCount.Total);
                    }

                    datas[j].FeedConsumptionPerBird = genderedData;
                }
            }
        }

        /// <summary>
        /// Mirrors the feed-consumption handler for water and writes WaterConsumptionPerBird, but
        /// has no null-argument check.
        /// </summary>
        protected override void HandleDailyDatasWaterConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int nextFromBatchDay;
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = nextFromBatchDay, i++)
            {
                ct.ThrowIfCancellationRequested();

                var currentFromBatchDay = i;
                nextFromBatchDay = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, currentFromBatchDay));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, nextFromBatchDay));
                var dbDatas = mWaterConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                var aggregateds = mWaterConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId, mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (int j = currentFromBatchDay; j <= nextFromBatchDay; j++)
                {
                    var s = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    var e = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var datasInBatchDay = dbDatas.Where(x => x.ActivityTick >= s && x.ActivityTick <= e);

                    var genderedData = new ProductionGenderedData();

                    if (datasInBatchDay.Any())
                    {
                        genderedData.AsHatched = ProductionCalculator.GetTotalWaterConsumptionPerBird(datasInBatchDay, datas[j].BirdCount.Total);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(s);
                        var aggregated = aggregateds.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= e).FirstOrDefault();

                        // Same fallback as for feed: aggregate Sum over the day's bird total, or
                        // null when the total is zero or below or no aggregate fits the day.
                        genderedData.AsHatched = datas[j].BirdCount.Total <= 0 ? null : (aggregated?.Sum / datas[j].BirdCount.Total);
                    }

                    datas[j].WaterConsumptionPerBird = genderedData;
                }
            }
        }

        /// <summary>
        /// Fills Weights per batch day with the average of the day's raw weighings, or else the Avg
        /// of a daily aggregate inside the day; unlike consumption, the value does not depend on
        /// the bird count.
        /// </summary>
        protected override void HandleDailyDatasWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int nextFromBatchDay;
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = nextFromBatchDay, i++)
            {
                ct.ThrowIfCancellationRequested();

                var currentFromBatchDay = i;
                nextFromBatchDay = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, currentFromBatchDay));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, nextFromBatchDay));
                var dbDatas = mWeightManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                var aggregateds = mWeightDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId, mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (int j = currentFromBatchDay; j <= nextFromBatchDay; j++)
                {
                    var s = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    var e = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var datasInBatchDay = dbDatas.Where(x => x.ActivityTick >= s && x.ActivityTick <= e);

                    var genderedData = new ProductionGenderedData();

                    if (datasInBatchDay.Any())
                    {
                        genderedData.AsHatched = ProductionCalculator.GetAverageWeight(datasInBatchDay);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(s);
                        var aggregated = aggregateds.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= e).FirstOrDefault();

                        // Null when no aggregate lies wholly within the day.
                        genderedData.AsHatched = aggregated?.Avg;
                    }

                    datas[j].Weights = genderedData;
                }
            }
        }

        /// <summary>
        /// Fills EggWeights with the average raw egg weight per batch day. No aggregate is read
        /// here, so the calculator is called even for days with no records.
        /// </summary>
        protected override void HandleDailyDatasEggWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int nextFromBatchDay;
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = nextFromBatchDay, i++)
            {
                ct.ThrowIfCancellationRequested();

                var currentFromBatchDay = i;
                nextFromBatchDay = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, currentFromBatchDay));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, nextFromBatchDay));
                var dbDatas = mEggWeightManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);

                for (int j = currentFromBatchDay; j <= nextFromBatchDay; j++)
                {
                    var s = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    var e = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var datasInBatchDay = dbDatas.Where(x => x.ActivityTick >= s && x.ActivityTick <= e);

                    datas[j].EggWeights = new ProductionGenderedData
                    {
                        AsHatched = ProductionCalculator.GetAverageEggWeight(datasInBatchDay),
                    };
                }
            }
        }

        /// <summary>
        /// Fills EggCounts per batch day: class A, class B and their total from raw records, or
        /// only the total from a daily aggregate.
        /// </summary>
        protected override void HandleDailyDatasEggCounts(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            int nextFromBatchDay;
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = nextFromBatchDay, i++)
            {
                ct.ThrowIfCancellationRequested();

                var currentFromBatchDay = i;
                nextFromBatchDay = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);

                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, currentFromBatchDay));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, nextFromBatchDay));
                var dbDatas = mEggCountManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                var aggregateds = mEggCountDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId, mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (int j = currentFromBatchDay; j <= nextFromBatchDay; j++)
                {
                    var s = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, j));
                    var e = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, j));
                    var datasInBatchDay = dbDatas.Where(x => x.ActivityTick >= s && x.ActivityTick <= e);

                    var genderedData = new ProductionEggCountData();

                    if (datasInBatchDay.Any())
                    {
                        genderedData.Class_A = ProductionCalculator.GetTotalClassAEggCount(datasInBatchDay);
                        genderedData.Class_B = ProductionCalculator.GetTotalClassBEggCount(datasInBatchDay);

                        // Total adds up the classes that are present. A 120 and B 15 give 135, A
                        // 120 with B null gives 120, and both null leave Total null.
                        if (genderedData.Class_A != null && genderedData.Class_B != null)
                        {
                            genderedData.Total = genderedData.Class_A + genderedData.Class_B;
                        }
                        else if (genderedData.Class_A != null)
                        {
                            genderedData.Total = genderedData.Class_A;
                        }
                        else if (genderedData.Class_B != null)
                        {
                            genderedData.Total = genderedData.Class_B;
                        }
                        else
                        {
                            genderedData.Total = null;
                        }
                    }
                    else
                    {
                        // Only Sum is read from the aggregate, so Class_A and Class_B stay unset
                        // on this path.
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(s);
                        var aggregated = aggregateds.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= e).FirstOrDefault();

                        genderedData.Total = aggregated?.Sum;
                    }

                    datas[j].EggCounts = genderedData;
                }
            }
        }

        /// <summary>
        /// Resource id of the move-in activity, the same value stored as RootActivityType.
        /// </summary>
        protected override string MoveInResId => "layercommercial/moveins";

        /// <summary>
        /// Empty, as no move resource is defined for this production type.
        /// </summary>
        protected override string MoveResId => string.Empty;

        /// <summary>
        /// Looks up the move-in by primary key in the merged database; prodData is not used.
        /// </summary>
        protected override IMoveIn HandleMoveInfos_GetMoveIn(DatabaseUnitOfWork readableDb, ProductionData prodData, string moveInId)
        {
            return readableDb.MergedDb.Connection.Find<LayerCommercialMoveIn>(moveInId);
        }

        /// <summary>
        /// Returns null for every target location; this helper reads no move records.
        /// </summary>
        protected override IMove HandleMoveInfos_GetMove(DatabaseUnitOfWork readableDb, ProductionData prodData, string targetLocationId)
        {
            return null;
        }
    }
}
