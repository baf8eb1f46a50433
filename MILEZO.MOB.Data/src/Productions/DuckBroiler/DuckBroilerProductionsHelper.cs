/*
 * Works out the state of a duck broiler production in one house: which move-in or incoming move
 * started the current batch, how many birds are present at a tick or on each batch day, and
 * per-day dead birds, feed and water per bird, and weight. GetProductionData resolves the root
 * activity that follows the latest house-empty record into a ProductionData. Its root tick, bird
 * count and batch day then drive the bird-count methods and the daily handlers. The daily handlers
 * fill entries of a dictionary, keyed by batch day, that the caller supplies, reading raw records
 * first and falling back to daily aggregates. All reads go through the merged database connection
 * of the unit of work the caller passes in.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Productions.Common.Activities;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MILEZO.MOB.Data.Productions.DuckBroiler
{
    /// <summary>
    /// Duck broiler variant of the base helper. The temperature and humidity managers go to the
    /// base, while the raw and daily-aggregate managers for weight, feed and water, plus the raw
    /// dead-bird manager, stay here for the daily handlers.
    /// </summary>
    public class DuckBroilerProductionsHelper : BaseProductionsHelper
    {
        #region Properties
        /// <summary>
        /// Raw per-house record managers, queried by tick range once per chunk of batch days in the
        /// daily handlers.
        /// </summary>
        private readonly DuckBroilerDeadBirdManager mDeadBirdManager;
        private readonly DuckBroilerWeightManager mWeightManager;
        private readonly DuckBroilerFeedConsumptionManager mFeedConsumptionManager;
        private readonly DuckBroilerWaterConsumptionManager mWaterConsumptionManager;

        /// <summary>
        /// Daily aggregate managers, used only as a fallback when a batch day has no raw weight,
        /// feed or water records; dead birds have no aggregate fallback.
        /// </summary>
        private readonly LocationWeightDailyAggrManager mWeightDailyAggrManager;
        private readonly LocationFeedConsumptionDailyAggrManager mFeedConsumptionDailyAggrManager;
        private readonly LocationWaterConsumptionDailyAggrManager mWaterConsumptionDailyAggrManager;
        #endregion

        #region Methods
        /// <summary>
        /// Returns the live bird count at a tick: the root bird count minus deaths, net moves and
        /// move-outs whose ActivityTick lies in the inclusive range from the root activity tick to
        /// the given tick. For example, a root of 1000 birds with 20 deaths, 100 moved out, 50
        /// moved in and 30 moved out of the house gives 1000 - 20 - (100 - 50) - 30 = 900.
        /// </summary>
        public override ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, long tick)
        {
            ProductionBirdCountData count = new ProductionBirdCountData();
            // A production that is not occupied, or a tick before the batch started, yields a
            // fresh count with nothing set.
            if (prodData.State != ProductionState.Occupied || tick < prodData.RootActivityTick)
            {
                return count;
            }
            long start = prodData.RootActivityTick;
            long end = tick;
            // Counting starts from the birds placed by the root activity.
            count.Total = prodData.RootBirdCount;

            //Gathering Dead, Moved, MovedOut Datas
            List<DuckBroilerDeadBird> deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            List<DuckBroilerMove> moveDatas = GetMovedBirdsData(readableDb, prodData.LocationId, prodData.RootActivityId, start, end);
            List<DuckBroilerMoveOut> moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);
            // Each loader already limits rows to start..end, so the filter inside
            // CalculateBirdCount keeps all of them here.
            CalculateBirdCount(count, prodData, deadBirdsDatas, moveDatas, moveOutDatas, start, end);
            return count;
        }

        /// <summary>
        /// Returns a running bird count per batch day up to dayTo, keyed by batch day. Each day's
        /// entry is a new object holding only Total, so later days do not change earlier entries.
        /// </summary>
        public override Dictionary<int, ProductionBirdCountData> GetDailyBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, int dayFrom, int dayTo)
        {
            var data = new Dictionary<int, ProductionBirdCountData>();
            // A production that is not occupied, or a range with dayTo before dayFrom, gives an
            // empty dictionary.
            if (prodData.State != ProductionState.Occupied || dayTo < dayFrom)
            {
                return data;
            }
            long start = prodData.RootActivityTick;
            // All events are loaded once, from the root tick up to the end of dayTo, and then
            // split per day in memory instead of being queried per day.
            long end = GetBatchDayEndTick(prodData, dayTo);

            //Gathering Dead, Moved, MovedOut Datas
            List<DuckBroilerDeadBird> deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            List<DuckBroilerMove> moveDatas = GetMovedBirdsData(readableDb, prodData.LocationId, prodData.RootActivityId, start, end);
            List<DuckBroilerMoveOut> moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);
            // Running count carried across days: each pass subtracts only that day's events from
            // what the previous days left.
            ProductionBirdCountData countEachDay = new ProductionBirdCountData { Total = prodData.RootBirdCount };

            // Starts at the earlier of the root batch day and dayFrom, so events on days before
            // dayFrom are still subtracted. As a result, the dictionary can also hold entries for
            // days before dayFrom.
            for (int day = Math.Min(prodData.RootBatchDay, dayFrom); day <= dayTo; day++)
            {
                var dayFromTick = GetBatchDayStartTick(prodData, day);
                var dayToTick = GetBatchDayEndTick(prodData, day);

                CalculateBirdCount(countEachDay, prodData, deadBirdsDatas, moveDatas, moveOutDatas, dayFromTick, dayToTick);
                data[day] = new ProductionBirdCountData { Total = countEachDay.Total };
            }

            return data;
        }

        /// <summary>
        /// Subtracts, in place, the deaths, the net moves and the move-outs whose ActivityTick lies
        /// in start..end from data.Total, so repeated calls over consecutive windows build a
        /// running count. Windows passed in turn must not overlap, or an event inside both would be
        /// subtracted twice.
        /// </summary>
        private void CalculateBirdCount(ProductionBirdCountData data, ProductionData prodData, List<DuckBroilerDeadBird> deadBirdsDatas, List<DuckBroilerMove> moveDatas, List<DuckBroilerMoveOut> moveOutDatas, long start, long end)
        {
            ProductionBirdCountData deadbirds = GetDeadBirdsCount(deadBirdsDatas, start, end);
            ProductionBirdCountData moved = GetMovedBirdsCount(moveDatas, start, end, prodData.LocationId);
            ProductionBirdCountData movedout = GetMoveOutBirdsCount(moveOutDatas, start, end);
            // A negative moved total, where more birds moved in than out, raises the count.
            data.Total = data.Total - deadbirds.Total - moved.Total - movedout.Total;
        }

        /// <summary>
        /// Dead-bird rows for the house with ActivityTick in the inclusive range start..end;
        /// GetDeadBirdsCount applies the same bounds again.
        /// </summary>
        private List<DuckBroilerDeadBird> GetDeadBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<DuckBroilerDeadBird>().Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end).ToList();
        }

        /// <summary>
        /// Rows whose LocationId is this house are moves out of it; GetMovedBirdsCount relies on
        /// this to choose the sign of each row.
        /// </summary>
        private List<DuckBroilerMove> GetMovedBirdsData(DatabaseUnitOfWork readableDb, string locationId, string rootActivityId, long start, long end)
        {
            // Moves out of this house and moves into it; a move that is the root activity is
            // left out, as its birds are already the root bird count.
            return readableDb.MergedDb.Connection.Table<DuckBroilerMove>().Where(i => (i.LocationId == locationId || (i.TargetLocationId == locationId && i.Id != rootActivityId)) && i.ActivityTick >= start && i.ActivityTick <= end).ToList();
        }

        /// <summary>
        /// Move-out rows for the house with ActivityTick in start..end inclusive.
        /// </summary>
        private List<DuckBroilerMoveOut> GetMoveOutBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<DuckBroilerMoveOut>().Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end).ToList();
        }

        /// <summary>
        /// Sums TotalDeath of the rows in start..end. A null quantity counts as zero, and the cast
        /// to int drops any fraction, so 2.7 becomes 2. Male and Female rows also add to their own
        /// totals, while any other gender value adds only to Total.
        /// </summary>
        private ProductionBirdCountData GetDeadBirdsCount(List<DuckBroilerDeadBird> deadBirdsDatas, long start, long end)
        {
            ProductionBirdCountData count = new ProductionBirdCountData();
            foreach (var data in deadBirdsDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                decimal? deathQuantity = data.TotalDeath;
                switch (data.Gender)
                {
                    case (int)Gender.Male:
                        count.Male += (int)deathQuantity.GetValueOrDefault();
                        break;
                    case (int)Gender.Female:
                        count.Female += (int)deathQuantity.GetValueOrDefault();
                        break;
                    default:
                        break;
                }
                count.Total += (int)deathQuantity.GetValueOrDefault();
            }
            return count;
        }

        /// <summary>
        /// Returns the net number of birds that left the house in start..end, so CalculateBirdCount
        /// can subtract the result directly. Moves whose source is this house add their count and
        /// moves into it subtract theirs, so 100 moved out and 50 moved in give 50. NumberOfAnimals
        /// must have a value, or .Value throws InvalidOperationException.
        /// </summary>
        private ProductionBirdCountData GetMovedBirdsCount(List<DuckBroilerMove> moveDatas, long start, long end, string locationId)
        {
            ProductionBirdCountData count = new ProductionBirdCountData();
            foreach (var data in moveDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                int moveInCount = data.NumberOfAnimals.Value;
                if (data.LocationId != locationId)
                {
                    // count *= -1 implies from descendant house moving to self.
                    moveInCount = moveInCount * -1;
                }
                count.Total += moveInCount;
            }
            return count;
        }

        /// <summary>
        /// Sums NumberOfAnimals of the move-outs in start..end; as with moves, a row without a
        /// count makes .Value throw.
        /// </summary>
        private ProductionBirdCountData GetMoveOutBirdsCount(List<DuckBroilerMoveOut> moveOutDatas, long start, long end)
        {
            ProductionBirdCountData count = new ProductionBirdCountData();
            foreach (var data in moveOutDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                count.Total += data.NumberOfAnimals.Value;
            }
            return count;
        }

        #region Constructors
        /// <summary>
        /// The time zone helper and the temperature and humidity managers go to the base class; the
        /// rest are kept for this class's daily handlers.
        /// </summary>
        public DuckBroilerProductionsHelper(
            FarmTimeZoneHelper timeZoneHelper,
            DuckBroilerDeadBirdManager deadBirdManager,
            DuckBroilerWeightManager weightManager,
            DuckBroilerFeedConsumptionManager feedConsumptionManager,
            DuckBroilerWaterConsumptionManager waterConsumptionManager,
            LocationWeightDailyAggrManager weightDailyAggrManager,
            LocationFeedConsumptionDailyAggrManager feedConsumptionDailyAggrManager,
            LocationWaterConsumptionDailyAggrManager waterConsumptionDailyAggrManager,
            LocationTemperatureManager temperatureManager,
            LocationHumidityManager humidityManager,
            LocationTemperatureDailyAggrManager temperatureDailyAggrManager,
            LocationHumidityDailyAggrManager humidityDailyAggrManager
        ) : base(timeZoneHelper, temperatureManager, humidityManager, temperatureDailyAggrManager, humidityDailyAggrManager)
        {
            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mFeedConsumptionManager = feedConsumptionManager;
            mWaterConsumptionManager = waterConsumptionManager;
            mWeightDailyAggrManager = weightDailyAggrManager;
            mFeedConsumptionDailyAggrManager = feedConsumptionDailyAggrManager;
            mWaterConsumptionDailyAggrManager = waterConsumptionDailyAggrManager;
        }
        #endregion
        /// <summary>
        /// Identifies this helper as the duck broiler one.
        /// </summary>
        public override ActivityCategory Category => ActivityCategory.DuckBroiler;
        /// <summary>
        /// Activity resource ids whose records change where birds are; each call returns a new
        /// list, so callers may modify it.
        /// </summary>
        public override List<string> GetMovementActivitiesIds()
        {
            return new List<string>
                    {
                        "duck/moveins",
                        "duck/moveouts",
                        "duck/moves"
                    };
        }

        #endregion

        /// <summary>
        /// Builds a ProductionData of type Ducks for the house at lastTick. The root-activity
        /// lookup then fills the root and move-in fields, or sets State to Empty or Error.
        /// </summary>
        public override ProductionData GetProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick)
        {
            var p = new ProductionData()
            {
                ProductionType = MILEZO.Shared.Core.Enums.ProductionType.Ducks,
                LocationId = locationId,
                MomentTick = lastTick,
            };
            HandleProductionProcess_GetRootActivity(readableDb, p, lastTick);
            return p;
        }

        #region Helpers

        /// <summary>
        /// Finds the batch that is current at lastTick. The latest house-empty record at or before
        /// lastTick marks the end of the previous batch, so only move-ins and incoming moves from
        /// its tick onward count; with no such record, the earliest ones ever are taken.
        /// </summary>
        private void HandleProductionProcess_GetRootActivity(DatabaseUnitOfWork readableDb, ProductionData prodData, long lastTick)
        {
            var emptyHouseActivity = readableDb.MergedDb.Connection.Table<DuckBroilerHouseEmpty>()
                .Where(i => i.LocationId == prodData.LocationId
                    && i.ActivityTick <= lastTick)
                .OrderByDescending(i => i.ActivityTick)
                .FirstOrDefault();

            if (emptyHouseActivity != null)
            {
                // Earliest move-in and earliest move into this house between the empty record and
                // lastTick, both ends inclusive; move-ins are ordered by MoveInTick and moves by
                // ActivityTick.
                var moveInEmpty = readableDb.MergedDb.Connection.Table<DuckBroilerMoveIn>()
                    .Where(i => i.LocationId == prodData.LocationId
                        && i.MoveInTick >= emptyHouseActivity.ActivityTick
                        && i.MoveInTick <= lastTick)
                    .OrderBy(i => i.MoveInTick)
                    .FirstOrDefault();

                var moveToEmpty = readableDb.MergedDb.Connection.Table<DuckBroilerMove>()
                    .Where(i => i.TargetLocationId == prodData.LocationId
                        && i.ActivityTick >= emptyHouseActivity.ActivityTick
                        && i.ActivityTick <= lastTick)
                    .OrderBy(i => i.ActivityTick)
                    .FirstOrDefault();

                // Returning here matters: if nothing followed the empty record, the house stays
                // Empty instead of falling back to a batch from before it.
                HandleProductionProcess_SelectRootActivity(readableDb, moveInEmpty, moveToEmpty, prodData);
                return;
            }

            // No house-empty record yet, so the first move-in or incoming move up to lastTick
            // starts the batch.
            var moveIn = readableDb.MergedDb.Connection.Table<DuckBroilerMoveIn>()
                .Where(i => i.LocationId == prodData.LocationId
                    && i.MoveInTick <= lastTick)
                .OrderBy(i => i.MoveInTick)
                .FirstOrDefault();

            var moveTo = readableDb.MergedDb.Connection.Table<DuckBroilerMove>()
                .Where(i => i.TargetLocationId == prodData.LocationId
                    && i.ActivityTick <= lastTick)
                .OrderBy(i => i.ActivityTick)
                .FirstOrDefault();

            HandleProductionProcess_SelectRootActivity(readableDb, moveIn, moveTo, prodData);
        }

        /// <summary>
        /// Picks the root from the two candidates: the earlier one wins, and a move-in wins a tie.
        /// A move root also needs its move-in looked up to fill the batch details. With neither
        /// candidate, the house is Empty.
        /// </summary>
        private void HandleProductionProcess_SelectRootActivity(DatabaseUnitOfWork readableDb, DuckBroilerMoveIn moveIn, DuckBroilerMove moveTo, ProductionData prodData)
        {
            if (moveIn != null && moveTo != null)
            {
                // For example, a move-in at tick 500 and a move at tick 800 choose the move-in,
                // while ticks 900 and 800 choose the move.
                if (moveIn.MoveInTick <= moveTo.ActivityTick)
                {
                    HandleProductionProcess_UpdateRootMoveIn(moveIn, prodData);
                }
                else
                {
                    HandleProductionProcess_UpdateRootMove(moveTo, prodData);
                    // Must follow UpdateRootMove, because the batch-day calculation reads the
                    // RootActivityStartOfDayTick set there.
                    HandleProductionProcess_UpdateMoveInInfo(readableDb, moveTo.MoveInId, prodData);
                }
            }
            else if (moveIn != null)
            {
                HandleProductionProcess_UpdateRootMoveIn(moveIn, prodData);
            }
            else if (moveTo != null)
            {
                HandleProductionProcess_UpdateRootMove(moveTo, prodData);
                HandleProductionProcess_UpdateMoveInInfo(readableDb, moveTo.MoveInId, prodData);
            }
            else
            {
                prodData.State = ProductionState.Empty;
            }
        }

        /// <summary>
        /// Fills both the root and the move-in fields from one move-in, whose age at move-in
        /// becomes the root batch day. MoveInTick, NumberOfAnimals, Gender and TargetMoveOutTick
        /// must have values, or .Value throws; RootActivityStartOfDayTick is not set on this path.
        /// </summary>
        private void HandleProductionProcess_UpdateRootMoveIn(DuckBroilerMoveIn moveIn, ProductionData prodData)
        {
            prodData.RootActivityId = moveIn.Id;
            prodData.RootActivityTick = moveIn.MoveInTick.Value;
            prodData.RootActivityType = "duck/moveins";
            prodData.RootBirdCount = moveIn.NumberOfAnimals.Value;
            prodData.RootGender = (Gender)moveIn.Gender.Value;
            prodData.RootBatchDay = moveIn.MoveInAge.GetValueOrDefault();
            prodData.State = ProductionState.Occupied;

            prodData.MoveInId = moveIn.Id;
            prodData.Name = moveIn.Name;
            prodData.MoveInLocationId = moveIn.LocationId;
            prodData.MoveInTick = moveIn.MoveInTick.Value;
            prodData.MoveInStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.MoveInTick.Value);
            prodData.TargetMoveOutTick = moveIn.TargetMoveOutTick.Value;
            prodData.TargetMoveOutStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.TargetMoveOutTick.Value);
            prodData.MoveInBirds = moveIn.NumberOfAnimals.Value;
            prodData.MoveInGender = (Gender)moveIn.Gender.Value;
            prodData.CurveProfileId = moveIn.CurveProfileId;
            prodData.ReferenceFactor = moveIn.ReferenceFactor.GetValueOrDefault();
            prodData.MoveInAge = moveIn.MoveInAge.GetValueOrDefault();
            prodData.SourceType = moveIn.SourceType;
        }

        /// <summary>
        /// Fills only the root fields from a move into the house. A move without a gender gets
        /// gender value 0, which UpdateMoveInInfo overwrites when the move-in is found.
        /// ActivityTick and NumberOfAnimals must have values.
        /// </summary>
        private void HandleProductionProcess_UpdateRootMove(DuckBroilerMove move, ProductionData prodData)
        {
            prodData.RootActivityId = move.Id;
            prodData.RootActivityTick = move.ActivityTick.Value;
            prodData.RootActivityStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(move.ActivityTick.Value);
            prodData.RootActivityType = "duck/moves";
            prodData.RootBirdCount = move.NumberOfAnimals.Value;
            prodData.RootGender = (Shared.Core.Enums.Gender)(move.Gender.HasValue ? move.Gender.Value : 0);
            prodData.State = ProductionState.Occupied;
        }

        /// <summary>
        /// Copies the batch details from the move-in that the root move belongs to and derives the
        /// root batch day. If the move-in is not in the database, the production is marked Error.
        /// </summary>
        private void HandleProductionProcess_UpdateMoveInInfo(DatabaseUnitOfWork readableDb, string moveInId, ProductionData prodData)
        {
            var moveIn = readableDb.MergedDb.Connection.Find<DuckBroilerMoveIn>(moveInId);
            if (moveIn != null)
            {
                prodData.MoveInId = moveIn.Id;
                prodData.Name = moveIn.Name;
                prodData.MoveInLocationId = moveIn.LocationId;
                prodData.MoveInTick = moveIn.MoveInTick.Value;
                prodData.MoveInStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.MoveInTick.Value);
                prodData.TargetMoveOutTick = moveIn.TargetMoveOutTick.Value;
                prodData.TargetMoveOutStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.TargetMoveOutTick.Value);
                prodData.MoveInBirds = moveIn.NumberOfAnimals.Value;
                prodData.MoveInGender = (Shared.Core.Enums.Gender)moveIn.Gender.Value;
                prodData.CurveProfileId = moveIn.CurveProfileId;
                prodData.ReferenceFactor = moveIn.ReferenceFactor.GetValueOrDefault();
                prodData.MoveInAge = moveIn.MoveInAge.GetValueOrDefault();
                // A move root takes its gender from the move-in, replacing the value taken from
                // the move.
                prodData.RootGender = prodData.MoveInGender;
                // The root batch day is the number of whole days from the start of the move-in day
                // to the start of the move's day, plus the age at move-in. For example, birds
                // moved in at age 1 and moved here ten calendar days later give 10 + 1 = 11.
                prodData.RootBatchDay = TimeSpan.FromTicks(prodData.RootActivityStartOfDayTick - prodData.MoveInStartOfDayTick).Days + prodData.MoveInAge;
                prodData.SourceType = moveIn.SourceType;
            }
            else
            {
                prodData.State = ProductionState.Error;
            }
        }
        #endregion
        #region AggregatedDatas
        /// <summary>
        /// Dead birds per batch day for one move segment. Days are walked in chunks whose last day
        /// comes from GetNextBatchDayRange, capped by both the segment's ToBatchDay and toBatchDay.
        /// Records are loaded once per chunk and split per day in memory, with each day's window
        /// clipped to the segment's ActivityTick..NextActivityTick. datas must already hold an
        /// entry for every day visited, or the indexer throws KeyNotFoundException.
        /// </summary>
        protected override void HandleDailyDatasDeadBird(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay) + 1)
            {
                // Cancellation is checked once per chunk, before its database read.
                ct.ThrowIfCancellationRequested();
                var fromBatchDayIdx = i;
                var toBatchDayIdx = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);
                // The chunk's tick range is clipped to the span the segment's birds spent in this
                // house.
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayIdx));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayIdx));

                var source = mDeadBirdManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);

                for (int batchDay = fromBatchDayIdx; batchDay <= toBatchDayIdx; batchDay++)
                {
                    var dayFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDay));
                    var dayToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDay));
                    var deadBirds = source.Where(x => x.ActivityTick >= dayFromTick && x.ActivityTick <= dayToTick);
                    // Deaths are stored under Undefined only; no per-gender split is made here.
                    datas[batchDay].DeadBirds = new ProductionGenderedData
                    {
                        Undefined = (int?)ProductionCalculator.GetTotalDeadBird(deadBirds)
                    };
                }
            }
        }
        /// <summary>
        /// Feed consumption per bird for each batch day of one move segment, chunked and clipped
        /// like HandleDailyDatasDeadBird. Raw records for a day take priority; otherwise a daily
        /// aggregate row lying inside the day is divided by that day's bird count. Bird counts must
        /// already be in datas, since the per-bird values divide by them.
        /// </summary>
        protected override void HandleDailyDatasFeedConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            // With any of these arguments missing, nothing is written.
            if (readableDb == null || prodData == null || moveInfo == null || datas == null)
                return;

            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay) + 1)
            {
                ct.ThrowIfCancellationRequested();
                var fromBatchDayIdx = i;
                var toBatchDayIdx = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayIdx));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayIdx));

                var source = mFeedConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                // The aggregate query starts at the start of the day of fromTick, so a daily row
                // that began before a mid-day segment start is still loaded.
                var aggregatedSource = mFeedConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId, mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                // get raw data:
                // use feed consumption raw
                // else, use feed consumption in accumulated daily aggr
                // else, no value
                for (int batchDay = fromBatchDayIdx; batchDay <= toBatchDayIdx; batchDay++)
                {
                    var dayFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDay));
                    var dayToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDay));
                    var feedConsumptions = source.Where(x => x.ActivityTick >= dayFromTick && x.ActivityTick <= dayToTick);

                    ProductionGenderedData genderedData = new ProductionGenderedData();
                    if (feedConsumptions.Any())
                    {
                        // Per-bird value from raw records, divided by the day's bird count already
                        // stored in datas.
                        genderedData.Undefined = ProductionCalculator.GetTotalFeedConsumptionPerBird(feedConsumptions, datas[batchDay].BirdCount.Total);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(dayFromTick);
                        // Takes the first aggregate row that starts no earlier than the day's
                        // start and ends by dayToTick, so a row ending after the segment's
                        // NextActivityTick is not used for that day.
                        var aggrSource = aggregatedSource.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= dayToTick).FirstOrDefault();
                        // A zero bird count or a missing aggregate row leaves the value null;
                        // otherwise, for example, a Sum of 2000 with 1000 birds gives 2.
                        genderedData.Undefined = (datas[batchDay].BirdCount.Total > 0) ? aggrSource?.Sum / datas[batchDay].BirdCount.Total : null;
                    }
                    datas[batchDay].FeedConsumptionPerBird = genderedData;
                }
            }
        }
        /// <summary>
        /// Water consumption per bird per batch day, built the same way as feed: raw records first,
        /// then a daily aggregate Sum divided by the day's bird count, else null. It does not check
        /// its arguments for null.
        /// </summary>
        protected override void HandleDailyDatasWaterConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay) + 1)
            {
                ct.ThrowIfCancellationRequested();
                var fromBatchDayIdx = i;
                var toBatchDayIdx = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayIdx));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayIdx));

                var source = mWaterConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                // Same start-of-day lower bound as the feed aggregate query, for the same reason.
                var aggregatedSource = mWaterConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId, mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                // get raw data:
                // use water consumption raw
                // else, use water consumption in accumulated daily aggr
                // else, no value
                for (int batchDay = fromBatchDayIdx; batchDay <= toBatchDayIdx; batchDay++)
                {
                    var dayFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDay));
                    var dayToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDay));
                    var waterConsumptions = source.Where(x => x.ActivityTick >= dayFromTick && x.ActivityTick <= dayToTick);

                    ProductionGenderedData genderedData = new ProductionGenderedData();
                    if (waterConsumptions.Any())
                    {
                        genderedData.Undefined = ProductionCalculator.GetTotalWaterConsumptionPerBird(waterConsumptions, datas[batchDay].BirdCount.Total);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(dayFromTick);
                        var aggrSource = aggregatedSource.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= dayToTick).FirstOrDefault();
                        // A zero bird count yields null, so no division by zero takes place.
                        genderedData.Undefined = (datas[batchDay].BirdCount.Total > 0) ? aggrSource?.Sum / datas[batchDay].BirdCount.Total : null;
                    }
                    datas[batchDay].WaterConsumptionPerBird = genderedData;
                }
            }
        }
        /// <summary>
        /// Average weight per batch day for one move segment: raw weighings are averaged when the
        /// day has any, otherwise the Avg of a daily aggregate row inside the day is used, else
        /// null. Weights are not divided by bird count, so this handler does not read BirdCount
        /// from datas.
        /// </summary>
        protected override void HandleDailyDatasWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay) + 1)
            {
                ct.ThrowIfCancellationRequested();
                var fromBatchDayIdx = i;
                var toBatchDayIdx = GetNextBatchDayRange(i, moveInfo.ToBatchDay, toBatchDay);
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, fromBatchDayIdx));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, toBatchDayIdx));

                var source = mWeightManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                var aggregatedSource = mWeightDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId, mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                // get raw data:
                // use weight raw
                // else, use weight in accumulated daily aggr
                // else, no value
                for (int batchDay = fromBatchDayIdx; batchDay <= toBatchDayIdx; batchDay++)
                {
                    var dayFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDay));
                    var dayToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDay));
                    var weights = source.Where(x => x.ActivityTick >= dayFromTick && x.ActivityTick <= dayToTick);
                    ProductionGenderedData genderedData = new ProductionGenderedData();
                    // get raw data
                    if (weights.Any())
                    {
                        genderedData.Undefined = ProductionCalculator.GetAverageWeight(weights);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(dayFromTick);
                        var aggrSource = aggregatedSource.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= dayToTick).FirstOrDefault();
                        // Avg is taken as is; a missing row leaves Weights.Undefined null.
                        genderedData.Undefined = aggrSource?.Avg;
                    }
                    datas[batchDay].Weights = genderedData;
                }
            }
        }

        /// <summary>
        /// Leaves datas untouched, so the egg fields keep whatever values they were created with.
        /// </summary>
        protected override void HandleDailyDatasEggWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            //No eggs for duck broiler
        }
        protected override void HandleDailyDatasEggCounts(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            //No eggs for duck broiler
        }
        #endregion

        #region HandleMoveInfos
        /// <summary>
        /// Resource ids matching the RootActivityType values set when a move-in or a move becomes
        /// the root.
        /// </summary>
        protected override string MoveInResId => "duck/moveins";
        protected override string MoveResId => "duck/moves";
        /// <summary>
        /// Looks up a move-in by its id; as in UpdateMoveInInfo, a missing record comes back as
        /// null.
        /// </summary>
        protected override IMoveIn HandleMoveInfos_GetMoveIn(DatabaseUnitOfWork readableDb, ProductionData prodData, string moveInId)
        {
            return readableDb.MergedDb.Connection.Find<DuckBroilerMoveIn>(moveInId);
        }
        /// <summary>
        /// Earliest move into targetLocationId that belongs to the production's move-in, or null
        /// when there is none.
        /// </summary>
        protected override IMove HandleMoveInfos_GetMove(DatabaseUnitOfWork readableDb, ProductionData prodData, string targetLocationId)
        {
            return readableDb.MergedDb.Connection
                .Table<DuckBroilerMove>()
                .Where(i => i.TargetLocationId == targetLocationId
                    && i.MoveInId == prodData.MoveInId)
                .OrderBy(i => i.ActivityTick)
                .FirstOrDefault();
        }
        #endregion
    }
}
