/*
 * Builds the production state of a turkey broiler house and the per-day figures and bird counts
 * derived from it. GetProductionData finds the last house-empty activity at or before a tick,
 * picks the earliest placement after it (a move-in or an incoming move) as the root, copies the
 * batch's move-in details, and for as-hatched flocks attaches the first gender split. The returned
 * ProductionData is then the shared input for everything else: the daily handlers and the
 * bird-count methods read its root tick, root gender, split fields and State. The daily handlers
 * read raw records once per chunk of batch days and slice them per day in memory, falling back to
 * daily aggregates when a day has no raw records. Bird counts start from the root bird count and
 * subtract deaths, moves and move-outs, switching to male/female tracking once the split tick is
 * reached.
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
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler
{
    /// <summary>
    /// Turkey-specific production helper. The overrides below supply the turkey tables and
    /// gender-split rules, while the batch-day tick arithmetic (GetBatchDayStartTick,
    /// GetBatchDayEndTick, GetNextBatchDayRange) and mTimezoneHelper come from
    /// BaseProductionsHelper.
    /// </summary>
    public class TurkeyBroilerProductionsHelper : BaseProductionsHelper
    {
        #region Fields
        /// <summary>
        /// Managers for raw dead-bird, weight, feed and water records. Each one is queried by
        /// location and tick range once per chunk of batch days, and the result is then filtered
        /// per day in memory.
        /// </summary>
        private readonly TurkeyBroilerDeadBirdManager mDeadBirdManager;
        private readonly TurkeyBroilerWeightManager mWeightManager;
        private readonly TurkeyBroilerFeedConsumptionManager mFeedConsumptionManager;
        private readonly TurkeyBroilerWaterConsumptionManager mWaterConsumptionManager;
        /// <summary>
        /// Daily aggregate managers. They are read for every chunk but only used for a batch day
        /// that has no raw records in its tick window.
        /// </summary>
        private readonly LocationWeightDailyAggrManager mWeightDailyAggrManager;
        private readonly LocationFeedConsumptionDailyAggrManager mFeedConsumptionDailyAggrManager;
        private readonly LocationWaterConsumptionDailyAggrManager mWaterConsumptionDailyAggrManager;
        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Temperature, humidity and time-zone dependencies go to the base class; the remaining
        /// managers are kept here for the turkey-specific daily handlers.
        /// </summary>
        public TurkeyBroilerProductionsHelper(FarmTimeZoneHelper timeZoneHelper,
            TurkeyBroilerDeadBirdManager deadBirdManager,
            TurkeyBroilerWeightManager weightManager,
            TurkeyBroilerFeedConsumptionManager feedConsumptionManager,
            TurkeyBroilerWaterConsumptionManager waterConsumptionManager,
            LocationWeightDailyAggrManager weightDailyAggrManager,
            LocationFeedConsumptionDailyAggrManager feedConsumptionDailyAggrManager,
            LocationWaterConsumptionDailyAggrManager waterConsumptionDailyAggrManager,
            LocationTemperatureManager temperatureManager,
            LocationHumidityManager humidityManager,
            LocationTemperatureDailyAggrManager temperatureDailyAggrManager,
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
        #endregion // Constructor

        #region BaseHelper Impletation
        public override ActivityCategory Category => ActivityCategory.TurkeyBroiler;
        #endregion // BaseHelper Impletation

        #region BaseProductionHelper Impletation
        /// <summary>
        /// Resource ids of the activities that move birds into or out of a house. A new list is
        /// built on each call, so a caller that changes it cannot affect later callers. The moveins
        /// and moves strings are the same values written to RootActivityType.
        /// </summary>
        public override List<string> GetMovementActivitiesIds()
        {
            return new List<string>
            {
                "turkey/moveins",
                "turkey/moveouts",
                "turkey/moves"
            };
        }

        /// <summary>
        /// Builds a snapshot of the house as of lastTick. The order of the two steps matters: the
        /// split lookup reads State, RootGender and RootActivityTick, which only the root lookup
        /// sets.
        /// </summary>
        public override ProductionData GetProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick)
        {
            var prodData = new ProductionData()
            {
                ProductionType = ProductionType.Turkey,
                LocationId = locationId,
                MomentTick = lastTick
            };

            HandleProductionProcess_GetRootActivity(readableDb, prodData, lastTick);
            HandleProductionProcess_UpdateSplitGenderInfo(readableDb, prodData, lastTick);

            return prodData;
        }

        private void HandleProductionProcess_UpdateSplitGenderInfo(DatabaseUnitOfWork readableDb, ProductionData prodData, long lastTick)
        {
            // Only an occupied as-hatched flock can have a later split. A flock placed as male or
            // female never gets split fields, so its counts follow the root gender throughout.
            if (prodData.State == ProductionState.Occupied && prodData.RootGender == Gender.AsHatched)
            {
                // Takes the earliest split between the root placement and lastTick, both ends
                // inclusive. ThenBy on Id makes the choice stable when two splits share a tick.
                var splitInfo = readableDb.MergedDb.Connection.Table<TurkeyBroilerSplitGender>()
                    .Where(i => i.LocationId == prodData.LocationId && i.ActivityTick >= prodData.RootActivityTick && i.ActivityTick <= lastTick)
                        .OrderBy(i => i.ActivityTick)
                        .ThenBy(i => i.Id)
                        .FirstOrDefault();

                // When no split is found, the split fields are not touched here.
                if (splitInfo != null)
                {
                    prodData.SplitId = splitInfo.Id;
                    prodData.SplitTick = splitInfo.ActivityTick;
                    prodData.SplitFemale = splitInfo.NumberOfFemale;
                }
            }
        }

        /// <summary>
        /// Finds the activity that started the current occupation. The latest empty activity at or
        /// before lastTick marks where the occupation begins, and the earliest placement from that
        /// tick onward becomes the root.
        /// </summary>
        private void HandleProductionProcess_GetRootActivity(DatabaseUnitOfWork readableDb, ProductionData prodData, long lastTick)
        {
            // Uses the most recent empty activity no later than lastTick; an empty recorded after
            // lastTick lies outside the requested moment.
            var emptyHouseActivity = readableDb.MergedDb.Connection.Table<TurkeyBroilerHouseEmpty>()
                .Where(i => i.LocationId == prodData.LocationId && i.ActivityTick <= lastTick).OrderByDescending(i => i.ActivityTick).FirstOrDefault();

            if (emptyHouseActivity != null)
            {
                // Like the else branch, these queries are bounded by lastTick, so only a placement
                // between the last empty and lastTick can be chosen as root.
                var moveIn = readableDb.MergedDb.Connection.Table<TurkeyBroilerMoveIn>()
                    .Where(i => i.LocationId == prodData.LocationId && i.MoveInTick >= emptyHouseActivity.ActivityTick && i.MoveInTick <= lastTick)
                    .OrderBy(i => i.MoveInTick).FirstOrDefault();

                // An incoming transfer counts as a placement too. Moves are matched on
                // TargetLocationId, not LocationId, because it is the destination that gains the
                // birds. Both queries use >=, so a placement on the same tick as the empty still
                // counts.
                var moveTo = readableDb.MergedDb.Connection.Table<TurkeyBroilerMove>()
                    .Where(i => i.TargetLocationId == prodData.LocationId && i.ActivityTick >= emptyHouseActivity.ActivityTick && i.ActivityTick <= lastTick)
                    .OrderBy(i => i.ActivityTick).FirstOrDefault();

                HandleProductionProcess_SelectRootActivity(readableDb, moveIn, moveTo, prodData);
            }
            else
            {
                // No empty was ever recorded for this location, so its whole history up to
                // lastTick is searched and the earliest placement wins.
                var moveIn = readableDb.MergedDb.Connection.Table<TurkeyBroilerMoveIn>()
                    .Where(i => i.LocationId == prodData.LocationId && i.MoveInTick <= lastTick)
                    .OrderBy(i => i.MoveInTick).FirstOrDefault();

                var moveTo = readableDb.MergedDb.Connection.Table<TurkeyBroilerMove>()
                    .Where(i => i.TargetLocationId == prodData.LocationId && i.ActivityTick <= lastTick)
                    .OrderBy(i => i.ActivityTick).FirstOrDefault();

                HandleProductionProcess_SelectRootActivity(readableDb, moveIn, moveTo, prodData);
            }
        }

        /// <summary>
        /// Chooses the earlier of the two candidates. On equal ticks the move-in wins because of
        /// &lt;=; for example, a move-in at tick 100 and a move at tick 100 make the move-in the
        /// root. With neither candidate, the house is reported as empty.
        /// </summary>
        private void HandleProductionProcess_SelectRootActivity(DatabaseUnitOfWork readableDb, TurkeyBroilerMoveIn moveIn, TurkeyBroilerMove moveTo,
            ProductionData prodData)
        {
            if (moveIn != null && moveTo != null)
            {
                if (moveIn.MoveInTick <= moveTo.ActivityTick)
                {
                    HandleProductionProcess_UpdateRootMoveIn(moveIn, prodData);
                }
                else
                {
                    // A move root carries no batch details, so the move-in it references is loaded
                    // next. This call has to come after UpdateRootMove because it reads
                    // RootActivityStartOfDayTick.
                    HandleProductionProcess_UpdateRootMove(moveTo, prodData);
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
                // No placement was found, so only State is set and the root and move-in fields
                // stay as created.
                prodData.State = ProductionState.Empty;
            }
        }

        /// <summary>
        /// The move-in is itself the root, so the root batch day is simply the age at placement,
        /// with 0 when MoveInAge is missing. The move-in fields are filled from the same record.
        /// </summary>
        private void HandleProductionProcess_UpdateRootMoveIn(TurkeyBroilerMoveIn moveIn, ProductionData prodData)
        {
            prodData.RootActivityId = moveIn.Id;
            // Each .Value throws InvalidOperationException if that nullable field is null. A
            // move-in used as root therefore needs MoveInTick, NumberOfAnimals, Gender and
            // TargetMoveOutTick; ReferenceFactor and MoveInAge fall back to 0 instead.
            prodData.RootActivityTick = moveIn.MoveInTick.Value;
            prodData.RootActivityType = "turkey/moveins";
            prodData.RootBirdCount = moveIn.NumberOfAnimals.Value;
            prodData.RootGender = (Gender)moveIn.Gender.Value;
            prodData.RootBatchDay = moveIn.MoveInAge ?? 0;
            prodData.State = ProductionState.Occupied;

            //MoveIn Info
            prodData.MoveInId = moveIn.Id;
            prodData.Name = moveIn.Name;
            prodData.MoveInLocationId = moveIn.LocationId;
            prodData.MoveInTick = moveIn.MoveInTick.Value;
            // Day-start ticks come from the farm time-zone helper. The move-in day start is the
            // anchor that UpdateMoveInInfo subtracts from when it works out a batch day.
            prodData.MoveInStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.MoveInTick.Value);
            prodData.TargetMoveOutTick = moveIn.TargetMoveOutTick.Value;
            prodData.TargetMoveOutStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(moveIn.TargetMoveOutTick.Value);
            prodData.MoveInBirds = moveIn.NumberOfAnimals.Value;
            prodData.MoveInGender = (Gender)moveIn.Gender.Value;
            prodData.CurveProfileId = moveIn.CurveProfileId;
            prodData.ReferenceFactor = moveIn.ReferenceFactor ?? 0;
            prodData.MoveInAge = moveIn.MoveInAge ?? 0;
            prodData.SourceType = moveIn.SourceType;
        }

        /// <summary>
        /// A move root sets only root-level fields. The batch details and RootBatchDay come from
        /// UpdateMoveInInfo afterwards, which is why RootActivityStartOfDayTick is set here.
        /// </summary>
        private void HandleProductionProcess_UpdateRootMove(TurkeyBroilerMove move, ProductionData prodData)
        {
            prodData.RootActivityId = move.Id;
            prodData.RootActivityTick = move.ActivityTick.Value;
            prodData.RootActivityStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(move.ActivityTick.Value);
            prodData.RootActivityType = "turkey/moves";
            prodData.RootBirdCount = move.NumberOfAnimals.Value;
            prodData.RootGender = (Gender)move.Gender.Value;
            prodData.State = ProductionState.Occupied;
        }

        /// <summary>
        /// Loads the move-in that the root move belongs to and copies its batch details, so a flock
        /// moved between houses keeps the name, curve profile, target move-out and age of its
        /// original placement.
        /// </summary>
        private void HandleProductionProcess_UpdateMoveInInfo(DatabaseUnitOfWork readableDb, string moveInId, ProductionData prodData)
        {
            var moveIn = readableDb.MergedDb.Connection.Find<TurkeyBroilerMoveIn>(moveInId);
            if (moveIn != null)
            {
                //MoveIn Info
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
                prodData.ReferenceFactor = moveIn.ReferenceFactor ?? 0;
                prodData.MoveInAge = moveIn.MoveInAge ?? 0;
                // The root batch day is the whole days between the move-in day start and the root
                // move day start, plus the move-in age; TimeSpan.Days drops any partial day. For
                // example, birds placed at age 1 and moved here 10 days later give batch day 11.
                prodData.RootBatchDay = TimeSpan.FromTicks(prodData.RootActivityStartOfDayTick - prodData.MoveInStartOfDayTick).Days + prodData.MoveInAge;
                prodData.SourceType = moveIn.SourceType;
            }
            else
            {
                // A root move whose move-in record cannot be found turns the Occupied state set by
                // UpdateRootMove into Error. GetBirdsCount and GetDailyBirdsCount then return
                // empty results, since they require Occupied.
                prodData.State = ProductionState.Error;
            }
        }

        /// <summary>
        /// Fills DeadBirds for each batch day of one move period. Days are handled in chunks: one
        /// query covers a whole chunk clipped to the period's tick window, and its records are then
        /// split per day in memory. This handler alone returns early on null arguments.
        /// </summary>
        protected override void HandleDailyDatasDeadBird(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            if (readableDb == null || prodData == null || moveInfo == null || datas == null)
            {
                return;
            }

            // The loop stops at whichever comes first, the period's last batch day or the
            // requested toBatchDay. When fromBatchDay is already past either one, nothing is
            // written.
            for (int batchDayRef = fromBatchDay; batchDayRef <= moveInfo.ToBatchDay && batchDayRef <= toBatchDay;)
            {
                ct.ThrowIfCancellationRequested();

                var batchDayStart = batchDayRef;
                var batchDayEnd = GetNextBatchDayRange(batchDayRef, moveInfo.ToBatchDay, toBatchDay);
                // Max and Min clip the chunk to this period, so records from another occupation or
                // another leg of the same location are not counted. For example, if a period
                // starts at tick 5000 and the day starts at 1000, the query starts at 5000.
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDayStart));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDayEnd));
                var deadBirdDatas = mDeadBirdManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);

                for (int curBatchDay = batchDayStart; curBatchDay <= batchDayEnd; curBatchDay++)
                {
                    // Each day gets the same clipping as the chunk, so a partial first or last day
                    // only counts records inside the period.
                    var curFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, curBatchDay));
                    var curToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, curBatchDay));
                    var selectedDeadBirdDatas = deadBirdDatas.Where(x => x.ActivityTick >= curFromTick && x.ActivityTick <= curToTick);

                    // The four gender buckets are computed from the same day's records. datas must
                    // already hold an entry for curBatchDay, because the dictionary indexer throws
                    // KeyNotFoundException for a missing key.
                    ProductionGenderedData dataByGender = new ProductionGenderedData()
                    {
                        Undefined = ProductionCalculator.GetTotalDeadBird(selectedDeadBirdDatas),
                        AsHatched = ProductionCalculator.GetTotalDeadBird(selectedDeadBirdDatas, Gender.AsHatched),
                        Male = ProductionCalculator.GetTotalDeadBird(selectedDeadBirdDatas, Gender.Male),
                        Female = ProductionCalculator.GetTotalDeadBird(selectedDeadBirdDatas, Gender.Female),
                    };

                    datas[curBatchDay].DeadBirds = dataByGender;
                }

                // The next chunk starts on the day after this chunk's last day.
                batchDayRef = batchDayEnd + 1;
            }
        }

        /// <summary>
        /// Uses the same chunked walk as the dead-bird handler, writing FeedConsumptionPerBird. Raw
        /// records are preferred, and only a day with no raw records falls back to the daily
        /// aggregate. Only Undefined is filled on either path.
        /// </summary>
        protected override void HandleDailyDatasFeedConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            for (int batchDayRef = fromBatchDay; batchDayRef <= moveInfo.ToBatchDay && batchDayRef <= toBatchDay;)
            {
                ct.ThrowIfCancellationRequested();

                var batchDayStart = batchDayRef;
                var batchDayEnd = GetNextBatchDayRange(batchDayRef, moveInfo.ToBatchDay, toBatchDay);
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDayStart));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDayEnd));
                var feedConsumptionDatas = mFeedConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                // The aggregate query starts at the day start of fromTick, because an aggregate
                // row begins at a day boundary and would otherwise be missed when the period
                // starts mid-day.
                var feedConsumptionDailyAggrDatas = mFeedConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId,
                    mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (int curBatchDay = batchDayStart; curBatchDay <= batchDayEnd; curBatchDay++)
                {
                    var curFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, curBatchDay));
                    var curToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, curBatchDay));
                    var selectedFeedConsumptionDatas = feedConsumptionDatas.Where(x => x.ActivityTick >= curFromTick && x.ActivityTick <= curToTick);

                    ProductionGenderedData dataByGender = new ProductionGenderedData();
                    if (selectedFeedConsumptionDatas.Any())
                    {
                        // Divides by the day's BirdCount.Total, so the bird counts in datas must
                        // be filled before this handler runs.
                        dataByGender.Undefined = ProductionCalculator.GetTotalFeedConsumptionPerBird(selectedFeedConsumptionDatas, datas[curBatchDay].BirdCount.Total);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(curFromTick);
                        // An aggregate row is used only if it lies inside the day, from the day
                        // start to curToTick. The first match is taken.
                        var selectedFeedConsumptionDailyAggrs = feedConsumptionDailyAggrDatas.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= curToTick).FirstOrDefault();
                        // With no birds the result is null rather than a division; a missing
                        // aggregate also gives null through ?.. For example, Sum 900 with 300
                        // birds gives 3 per bird.
                        dataByGender.Undefined = datas[curBatchDay].BirdCount.Total > 0
                            ? selectedFeedConsumptionDailyAggrs?.Sum / datas[curBatchDay].BirdCount.Total
                            : null;
                    }

                    datas[curBatchDay].FeedConsumptionPerBird = dataByGender;
                }

                batchDayRef = batchDayEnd + 1;
            }
        }

        /// <summary>
        /// Mirrors the feed handler using water records and water aggregates, writing
        /// WaterConsumptionPerBird.
        /// </summary>
        protected override void HandleDailyDatasWaterConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData,
            MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            for (int batchDayRef = fromBatchDay; batchDayRef <= moveInfo.ToBatchDay && batchDayRef <= toBatchDay;)
            {
                ct.ThrowIfCancellationRequested();

                var batchDayStart = batchDayRef;
                var batchDayEnd = GetNextBatchDayRange(batchDayRef, moveInfo.ToBatchDay, toBatchDay);
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDayStart));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDayEnd));
                var waterConsumptionDatas = mWaterConsumptionManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                var waterConsumptionDailyAggrDatas = mWaterConsumptionDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId,
                    mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (int curBatchDay = batchDayStart; curBatchDay <= batchDayEnd; curBatchDay++)
                {
                    var curFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, curBatchDay));
                    var curToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, curBatchDay));
                    var selectedWaterConsumptionDatas = waterConsumptionDatas.Where(x => x.ActivityTick >= curFromTick && x.ActivityTick <= curToTick);

                    ProductionGenderedData dataByGender = new ProductionGenderedData();
                    if (selectedWaterConsumptionDatas.Any())
                    {
                        dataByGender.Undefined = ProductionCalculator.GetTotalWaterConsumptionPerBird(selectedWaterConsumptionDatas, datas[curBatchDay].BirdCount.Total);
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(curFromTick);
                        var selectedWaterConsumptionDailyAggrs = waterConsumptionDailyAggrDatas.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= curToTick).FirstOrDefault();
                        // As with feed, no birds or no aggregate leaves the value null.
                        dataByGender.Undefined = datas[curBatchDay].BirdCount.Total > 0
                            ? selectedWaterConsumptionDailyAggrs?.Sum / datas[curBatchDay].BirdCount.Total
                            : null;
                    }

                    datas[curBatchDay].WaterConsumptionPerBird = dataByGender;
                }

                batchDayRef = batchDayEnd + 1;
            }
        }

        /// <summary>
        /// Writes the average weight per gender for each batch day, using the same chunked walk.
        /// When a day has no raw weighings, only Undefined is filled, from the matching daily
        /// aggregate's Avg.
        /// </summary>
        protected override void HandleDailyDatasWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            for (int batchDayRef = fromBatchDay; batchDayRef <= moveInfo.ToBatchDay && batchDayRef <= toBatchDay;)
            {
                ct.ThrowIfCancellationRequested();

                var batchDayStart = batchDayRef;
                var batchDayEnd = GetNextBatchDayRange(batchDayRef, moveInfo.ToBatchDay, toBatchDay);
                var fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, batchDayStart));
                var toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, batchDayEnd));
                var weightDatas = mWeightManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                // The aggregate window starts at the day start of fromTick for the same reason as
                // in the feed handler.
                var weightDailyAggrDatas = mWeightDailyAggrManager.GetDataByTickRange(readableDb, moveInfo.LocationId,
                    mTimezoneHelper.GetUtcStartOfDayTick(fromTick), toTick);

                for (int curBatchDay = batchDayStart; curBatchDay <= batchDayEnd; curBatchDay++)
                {
                    var curFromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, curBatchDay));
                    var curToTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, curBatchDay));
                    var selectedWeightDatas = weightDatas.Where(x => x.ActivityTick >= curFromTick && x.ActivityTick <= curToTick);

                    ProductionGenderedData dataByGender = new ProductionGenderedData();
                    if (selectedWeightDatas.Any())
                    {
                        // Undefined here means records with no gender at all, while AsHatched
                        // means records tagged Gender.AsHatched.
                        dataByGender.Undefined = ProductionCalculator.GetAverageWeight(selectedWeightDatas.Where(x => x.Gender == null));
                        // Gender on a weight record is a nullable int, so it is compared with the
                        // enum cast to int; records whose gender matches none of the four groups
                        // are not averaged.
                        dataByGender.AsHatched = ProductionCalculator.GetAverageWeight(selectedWeightDatas.Where(x => x.Gender == (int)Gender.AsHatched));
                        dataByGender.Male = ProductionCalculator.GetAverageWeight(selectedWeightDatas.Where(x => x.Gender == (int)Gender.Male));
                        dataByGender.Female = ProductionCalculator.GetAverageWeight(selectedWeightDatas.Where(x => x.Gender == (int)Gender.Female));
                    }
                    else
                    {
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(curFromTick);
                        var selecteWeightDailyAggrDatas = weightDailyAggrDatas.Where(x => x.FromTick >= startOfBatchDay && x.ToTick <= curToTick).FirstOrDefault();
                        // If no aggregate row fits the day, ?. leaves Undefined null, and the
                        // other genders stay as newly created.
                        dataByGender.Undefined = selecteWeightDailyAggrDatas?.Avg;
                    }

                    datas[curBatchDay].Weights = dataByGender;
                }

                batchDayRef = batchDayEnd + 1;
            }
        }

        /// <summary>
        /// The egg handlers are empty, so turkey daily data gets no egg weights or egg counts.
        /// </summary>
        protected override void HandleDailyDatasEggWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct) { }

        protected override void HandleDailyDatasEggCounts(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo,
            Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct) { }

        /// <summary>
        /// These match the RootActivityType strings written by the two root updaters.
        /// </summary>
        protected override string MoveInResId => "turkey/moveins";
        protected override string MoveResId => "turkey/moves";

        /// <summary>
        /// Looks up a move-in by its primary key in the merged database.
        /// </summary>
        protected override Common.Activities.MoveIns.IMoveIn HandleMoveInfos_GetMoveIn(DatabaseUnitOfWork readableDb, ProductionData prodData, string moveInId)
        {
            return readableDb.MergedDb.Connection.Find<TurkeyBroilerMoveIn>(moveInId);
        }

        /// <summary>
        /// Returns the earliest move of this batch (same MoveInId) into targetLocationId.
        /// prodData.MoveInId must already be filled, so GetProductionData has to run first.
        /// </summary>
        protected override Common.Activities.Moves.IMove HandleMoveInfos_GetMove(DatabaseUnitOfWork readableDb, ProductionData prodData,
            string targetLocationId)
        {
            return readableDb.MergedDb.Connection.Table<TurkeyBroilerMove>()
                .Where(i => i.TargetLocationId == targetLocationId && i.MoveInId == prodData.MoveInId)
                .OrderBy(i => i.ActivityTick).FirstOrDefault();
        }

        #endregion // BaseProductionHelper Impletation

        #region Bird Counts
        /// <summary>
        /// Returns the bird count at the given tick: the root bird count minus everything between
        /// the root tick and tick, with gender tracking from the split onward. A production that is
        /// not Occupied, or a tick before the root, gives an empty count.
        /// </summary>
        public override ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, long tick)
        {
            ProductionBirdCountData counts = new ProductionBirdCountData();
            if (prodData.State != ProductionState.Occupied || tick < prodData.RootActivityTick)
            {
                return counts;
            }

            var start = prodData.RootActivityTick;
            var end = tick;

            // Get Root Bird Count, Baby / Start Bird Count
            counts.Total = prodData.RootBirdCount;

            // Read All Data
            var deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            // All dead-bird, move and move-out records are read once for the whole range.
            // CalculateBirdCount then filters them again by tick in memory.
            var moveDatas = GetMovedBirdsData(readableDb, prodData.LocationId, prodData.RootActivityId, start, end);
            var moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);

            // Count Bird
            CalculateBirdCount(counts, prodData, deadBirdsDatas, moveDatas, moveOutDatas, start, end);

            return counts;
        }

        /// <summary>
        /// Produces a running count for each batch day. One ProductionBirdCountData carries over
        /// from day to day, and a copy is stored for each day so later days do not change earlier
        /// entries. An empty dictionary comes back when the production is not Occupied or when
        /// dayTo &lt; dayFrom.
        /// </summary>
        public override Dictionary<int, ProductionBirdCountData> GetDailyBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData
            , int dayFrom, int dayTo)
        {
            Dictionary<int, ProductionBirdCountData> counts = new Dictionary<int, ProductionBirdCountData>();
            if (prodData.State != ProductionState.Occupied || dayTo < dayFrom)
            {
                return counts;
            }

            var start = prodData.RootActivityTick;
            // Records are read up to the end of dayTo; anything before the root tick is excluded
            // through start.
            var end = GetBatchDayEndTick(prodData, dayTo);

            // Read All Data
            var deadBirdsDatas = GetDeadBirdsData(readableDb, prodData.LocationId, start, end);
            var moveDatas = GetMovedBirdsData(readableDb, prodData.LocationId, prodData.RootActivityId, start, end);
            var moveOutDatas = GetMoveOutBirdsData(readableDb, prodData.LocationId, start, end);

            // Get & Update Root Bird Count, Baby / Start Bird Count
            ProductionBirdCountData birdCounts = new ProductionBirdCountData()
            {
                Total = prodData.RootBirdCount
            };

            // Count Bird
            dayFrom = Math.Min(prodData.RootBatchDay, dayFrom);
            // dayFrom is first lowered to RootBatchDay, because each day builds on the previous
            // day's total. Those earlier days are also returned; for example, root day 3 with a
            // request for days 10-12 returns days 3-12. Days before the root find no records and
            // show the root count.
            for (int curDay = dayFrom; curDay <= dayTo; curDay++)
            {
                var curFrom = GetBatchDayStartTick(prodData, curDay);
                var curTo = GetBatchDayEndTick(prodData, curDay);
                CalculateBirdCount(birdCounts, prodData, deadBirdsDatas, moveDatas, moveOutDatas, curFrom, curTo);

                // A copy is stored because birdCounts keeps changing on later iterations.
                counts[curDay] = new ProductionBirdCountData()
                {
                    Total = birdCounts.Total,
                    Female = birdCounts.Female,
                    Male = birdCounts.Male
                };
            }

            return counts;
        }

        /// <summary>
        /// Applies the changes between start and end to data in place, splitting the range at
        /// SplitTick. Up to and including the split tick, changes follow the root gender; at the
        /// split, Female is set from SplitFemale and Male gets the rest; after the split, genders
        /// are tracked separately. For example, range 100-300 with a split at 200 runs the
        /// before-split step on 100-200 and the after-split step on 201-300.
        /// </summary>
        private void CalculateBirdCount(ProductionBirdCountData data, ProductionData prodData, List<TurkeyBroilerDeadBird> deadBirdsDatas
            , List<TurkeyBroilerMove> moveDatas, List<TurkeyBroilerMoveOut> moveOutDatas, long start, long end)
        {
            var updateFrom = start;
            var updateTo = end;

            var curGenderFrom = start;
            var curGenderTo = end;

            bool updateBeforeSplit = true;
            bool updateAfterSplit = false;
            // The range reaches the split, so the after-split step applies. A range that starts
            // after the split skips the before-split step entirely.
            if (prodData.SplitTick != null && end >= prodData.SplitTick)
            {
                updateBeforeSplit = false;
                updateAfterSplit = true;

                // The range contains the split tick, so it is cut there and both steps run.
                if (start <= prodData.SplitTick)
                {
                    updateTo = prodData.SplitTick.Value;
                    curGenderFrom = updateTo + 1;

                    updateBeforeSplit = true;
                }
            }

            if (updateBeforeSplit)
            {
                UpdateBirdsCountBeforeSplit(data, prodData, deadBirdsDatas, moveDatas, moveOutDatas, updateFrom, updateTo);
            }

            // Comparisons with a null SplitTick are false, so without a split this block is
            // skipped and SplitFemale.Value is never read.
            if (end >= prodData.SplitTick && start <= prodData.SplitTick)
            {
                data.Female = prodData.SplitFemale.Value;
                data.Male = data.Total - data.Female;
            }

            if (updateAfterSplit)
            {
                UpdateBirdsCountAfterSplit(data, prodData, deadBirdsDatas, moveDatas, moveOutDatas, curGenderFrom, curGenderTo);
            }

        }

        /// <summary>
        /// Before the split the flock is either mixed or a single gender. An as-hatched flock loses
        /// all dead birds and moves. A male or female flock loses only records tagged with its own
        /// gender plus every move-out, and its gender count is set equal to Total. Any other
        /// RootGender leaves data unchanged.
        /// </summary>
        private void UpdateBirdsCountBeforeSplit(ProductionBirdCountData data, ProductionData prodData, List<TurkeyBroilerDeadBird> deadBirdsDatas
            , List<TurkeyBroilerMove> moveDatas, List<TurkeyBroilerMoveOut> moveOutDatas, long start, long end)
        {
            // Get related count bird
            ProductionBirdCountData deadBirdCounts = GetDeadBirdsCount(deadBirdsDatas, start, end);
            ProductionBirdCountData movedBirdCounts = GetMovedBirdsCount(moveDatas, start, end, prodData.LocationId);
            ProductionBirdCountData moveOutBirdCounts = GetMoveOutBirdsCount(moveOutDatas, start, end);

            switch (prodData.RootGender)
            {
                case Gender.AsHatched:
                    data.Total -= deadBirdCounts.Total;
                    data.Total -= movedBirdCounts.Total;
                    data.Total -= moveOutBirdCounts.Total;
                    break;
                case Gender.Male:
                    data.Total -= deadBirdCounts.Male;
                    data.Total -= movedBirdCounts.Male;
                    data.Total -= moveOutBirdCounts.Total;
                    data.Male = data.Total;
                    break;
                case Gender.Female:
                    data.Total -= deadBirdCounts.Female;
                    data.Total -= movedBirdCounts.Female;
                    data.Total -= moveOutBirdCounts.Total;
                    data.Female = data.Total;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// After the split, Total loses every death, move and move-out in the range, whatever their
        /// gender.
        /// </summary>
        private void UpdateBirdsCountAfterSplit(ProductionBirdCountData data, ProductionData prodData, List<TurkeyBroilerDeadBird> deadBirdsDatas
            , List<TurkeyBroilerMove> moveDatas, List<TurkeyBroilerMoveOut> moveOutDatas, long start, long end)
        {
            // Get related count bird
            ProductionBirdCountData deadBirdCounts = GetDeadBirdsCount(deadBirdsDatas, start, end);
            ProductionBirdCountData movedBirdCounts = GetMovedBirdsCount(moveDatas, start, end, prodData.LocationId);
            ProductionBirdCountData moveOutBirdCounts = GetMoveOutBirdsCount(moveOutDatas, start, end);

            data.Total -= deadBirdCounts.Total;
            data.Total -= movedBirdCounts.Total;
            data.Total -= moveOutBirdCounts.Total;

            // Female is carried forward from the previous call, starting at SplitFemale, and each
            // call subtracts the female deaths and moves inside its own range. Example:
            // SplitFemale 500, 3 female deaths and 10 female birds moved away in range gives 487.
            data.Female = data.Female - deadBirdCounts.Female - movedBirdCounts.Female;
            // Male is the remainder, so move-outs and deaths or moves without a male or female tag
            // reduce Male only.
            data.Male = data.Total - data.Female;
        }

        /// <summary>
        /// Dead-bird records of this location between start and end, both inclusive.
        /// </summary>
        private List<TurkeyBroilerDeadBird> GetDeadBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<TurkeyBroilerDeadBird>()
                .Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end)
                .ToList();
        }

        /// <summary>
        /// The range is inclusive at both ends, matching the in-memory filters in the count
        /// methods.
        /// </summary>
        private List<TurkeyBroilerMove> GetMovedBirdsData(DatabaseUnitOfWork readableDb, string locationId, string rootActivityId, long start, long end)
        {
            // Moves out of this house and moves into it; a move that is the root activity is
            // left out, as its birds are already the root bird count.
            return readableDb.MergedDb.Connection.Table<TurkeyBroilerMove>()
                .Where(i => (i.LocationId == locationId || (i.TargetLocationId == locationId && i.Id != rootActivityId)) && i.ActivityTick >= start && i.ActivityTick <= end)
                .ToList();

        }

        /// <summary>
        /// Move-out records of this location between start and end, both inclusive.
        /// </summary>
        private List<TurkeyBroilerMoveOut> GetMoveOutBirdsData(DatabaseUnitOfWork readableDb, string locationId, long start, long end)
        {
            return readableDb.MergedDb.Connection.Table<TurkeyBroilerMoveOut>()
                .Where(i => i.LocationId == locationId && i.ActivityTick >= start && i.ActivityTick <= end)
                .ToList();

        }

        /// <summary>
        /// Sums deaths in range, with a null TotalDeath counted as 0. Records tagged as-hatched or
        /// left without a gender add to Total only, never to Male or Female.
        /// </summary>
        private ProductionBirdCountData GetDeadBirdsCount(List<TurkeyBroilerDeadBird> deadBirdsDatas, long start, long end)
        {
            ProductionBirdCountData countss = new ProductionBirdCountData();
            foreach (var data in deadBirdsDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                var curTotal = data.TotalDeath ?? 0;
                switch (data.Gender)
                {
                    case (int)Gender.Male:
                        countss.Male += (int)curTotal;
                        break;
                    case (int)Gender.Female:
                        countss.Female += (int)curTotal;
                        break;
                }
                countss.Total += (int)curTotal;
            }
            return countss;
        }

        /// <summary>
        /// Moves tagged as-hatched or left without a gender add to Total only.
        /// NumberOfAnimals.Value throws when a move has no animal count.
        /// </summary>
        private ProductionBirdCountData GetMovedBirdsCount(List<TurkeyBroilerMove> moveDatas, long start, long end, string locationId)
        {
            ProductionBirdCountData counts = new ProductionBirdCountData();
            foreach (var data in moveDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                var curTotal = data.NumberOfAnimals.Value;
                // The list holds moves out of this house and moves into it (LocationId differs).
                if (data.LocationId != locationId)
                {
                    // Moves out of this location stay positive; a move into this house is flipped
                    // here, and callers subtract the result, so it adds birds. Example: 50 birds
                    // moved in gives -50, and the caller's Total -= -50 raises the count by 50.
                    curTotal = -curTotal;
                }

                counts.Total += curTotal;
                if (data.Gender == (int)Gender.Female)
                {
                    counts.Female += curTotal;
                }
                else if (data.Gender == (int)Gender.Male)
                {
                    counts.Male += curTotal;
                }
            }
            return counts;
        }


        /// <summary>
        /// Move-outs are summed into Total only, with no gender breakdown; callers subtract this
        /// total from the running count.
        /// </summary>
        private ProductionBirdCountData GetMoveOutBirdsCount(List<TurkeyBroilerMoveOut> moveOutDatas, long start, long end)
        {
            ProductionBirdCountData counts = new ProductionBirdCountData();
            foreach (var data in moveOutDatas.Where(i => i.ActivityTick >= start && i.ActivityTick <= end).ToList())
            {
                counts.Total += data.NumberOfAnimals.Value;
            }
            return counts;
        }
        #endregion

    }
}
