/*
 * Reconstructs where a production's birds were kept over time and fills per-day data for each of
 * those places. Subclasses supply the activity category, resource ids, bird counts and the
 * per-measure daily handlers; this base class provides the shared day-boundary maths and the flow
 * that ties them together. GetMoveInfos walks move activities backwards from the current location
 * to the move-in location and produces ordered segments, each with a batch-day range and bounding
 * ticks. GetDailyDatas calls it, builds one DailyData per batch day for each location, fills bird
 * counts and then runs only the handlers whose flags are set. Temperature and humidity are handled
 * here: raw sensor readings are used first, with daily aggregates as the fallback.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions.Common.Activities;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MOB.Common;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace MILEZO.MOB.Data.Productions
{
    /// <summary>
    /// Template for production helpers. The public queries and the per-measure daily handlers are
    /// abstract, while the move-chain walk, the batch-day tick boundaries and the temperature and
    /// humidity filling are shared by every subclass.
    /// </summary>
    public 
    abstract
    class BaseProductionsHelper : IProductionsHelper
    {
        /// <summary>
        /// Activity category that GetMoveInfos uses to filter ActivityLog rows when looking for the
        /// latest move at a location.
        /// </summary>
        public 
        abstract
        MILEZO.MOB.Data.Logs.ActivityCategory Category 
        {
            get;
        }
        public 
        abstract
        List<string> GetMovementActivitiesIds();
        /// <summary>
        /// Loads production state for a location as of lastTick. GetDailyDatas passes the tick just
        /// before the next segment's activity, so it gets the state that was current during that
        /// segment.
        /// </summary>
        public 
        abstract
        ProductionData GetProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick);
        public 
        abstract
        ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, long tick);
        /// <summary>
        /// Returns bird counts keyed by batch day. GetDailyDatas copies only the keys that already
        /// exist in its initialized day range and ignores the rest.
        /// </summary>
        public 
        abstract
        Dictionary<int, ProductionBirdCountData> GetDailyBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, int dayFrom, int dayTo);
        protected 
        abstract
        string MoveInResId
        {
            get;
        }
        /// <summary>
        /// ActivityLog.ResourceId value that identifies move activities in the query in
        /// GetMoveInfos.
        /// </summary>
        protected 
        abstract
        string MoveResId
        {
            get;
        }
        protected 
        abstract
        IMoveIn HandleMoveInfos_GetMoveIn(DatabaseUnitOfWork readableDb, ProductionData prodData, string moveInId);
        /// <summary>
        /// Returns the move into targetLocationId, or null when there is none. GetMoveInfos treats
        /// the returned move's LocationId as the location to keep walking back from, and stops the
        /// walk on null.
        /// </summary>
        protected 
        abstract
        IMove HandleMoveInfos_GetMove(DatabaseUnitOfWork readableDb, ProductionData prodData, string targetLocationId);
        protected 
        abstract
        void HandleDailyDatasDeadBird(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct);
        protected 
        abstract
        void HandleDailyDatasWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct);
        protected 
        abstract
        void HandleDailyDatasFeedConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct);
        protected 
        abstract
        void HandleDailyDatasWaterConsumptions(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct);
        protected 
        abstract
        void HandleDailyDatasEggWeights(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct);
        protected 
        abstract
        void HandleDailyDatasEggCounts(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct);
        /// <summary>
        /// Upper bound on how many batch days GetNextBatchDayRange lets one chunk advance past the
        /// current day.
        /// </summary>
        protected readonly int MAX_BATCH_DAY_RANGE = 10;
        protected FarmTimeZoneHelper mTimezoneHelper;
        protected TimeZoneInfo mFarmTimeZone;
        /// <summary>
        /// Reads the farm time zone once, at construction, and keeps the sensor managers that the
        /// temperature and humidity handlers query.
        /// </summary>
        protected BaseProductionsHelper(
        FarmTimeZoneHelper timeZoneHelper, MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.LocationTemperatureManager temperatureManager, MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.LocationHumidityManager humidityManager, MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.LocationTemperatureDailyAggrManager temperatureDailyAggrManager, MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.LocationHumidityDailyAggrManager humidityDailyAggrManager)
        {
            mTimezoneHelper = timeZoneHelper;
            mFarmTimeZone = mTimezoneHelper.FarmTimeZoneInfo;
            mTemperatureManager = temperatureManager;
            mHumidityManager = humidityManager;
            mTemperatureDailyAggrManager = temperatureDailyAggrManager;
            mHumidityDailyAggrManager = humidityDailyAggrManager;
        }
        /// <summary>
        /// The move-in day starts at the actual move-in tick rather than at midnight, so data from
        /// before the birds arrived is excluded. For other days the start is computed as the
        /// move-in start of day plus (batchDay - MoveInAge) whole days. Example: with MoveInAge 1,
        /// day 3 starts two days after MoveInStartOfDayTick.
        /// </summary>
        public long GetBatchDayStartTick(ProductionData prodData, int batchDay)
        {
            if (batchDay == prodData.MoveInAge)
            {
                return prodData.MoveInTick;
            }
            else
            {
                return prodData.MoveInStartOfDayTick + (TimeSpan.FromDays((double)batchDay).Ticks - TimeSpan.FromDays(prodData.MoveInAge).Ticks);
            }
        }
        /// <summary>
        /// Gives the last tick of the batch day, one tick before the next day starts. Example: with
        /// MoveInAge 1, day 1 ends at MoveInStartOfDayTick plus one day minus one tick.
        /// </summary>
        public long GetBatchDayEndTick(ProductionData prodData, int batchDay)
        {
            return prodData.MoveInStartOfDayTick + ((TimeSpan.FromDays((double)(batchDay + 1)).Ticks - 1) - TimeSpan.FromDays(prodData.MoveInAge).Ticks);
        }
        public virtual ProductionMoveInfos GetMoveInfos(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            // Empty and Error productions skip the database completely; subclasses can override
            // CreateEmptyResult to shape that result.
            if (prodData.State == ProductionState.Empty || prodData.State == ProductionState.Error)
            {
                return CreateEmptyResult();
            }
            ProductionMoveInfos result = new ProductionMoveInfos();
            var categories = new List<int>(){ ((int)Category)};
            string locationId = prodData.LocationId;
            // Finds the most recent move logged for this location at or before the production
            // moment. Ties on tick are broken by the lowest Id.
            var acttock = readableDb.MergedDb.Connection.Table<ActivityLog>().Where(i => categories.Contains(i.CategoryType) && MoveResId == i.ResourceId && i.RelatedId == locationId && i.ActivityTick <= prodData.MomentTick).OrderByDescending(i => i.ActivityTick).ThenBy(i => i.Id).FirstOrDefault();
            // Defaults to the batch day of the production moment; this default is what the move-in
            // segment ends at when no move is found.
            int TO_BATCHDAY = ProductionCalculator.GetBatchDayFromTick(prodData.MoveInStartOfDayTick, prodData.MoveInAge, prodData.MomentTick);
            string NEXT_ACTIVITY_ID = string.Empty;
            long NEXT_ACTIVITY_TICK = long.MaxValue;
            // The query already filters on MoveResId, so in practice this check only asks whether
            // any move exists at this location.
            if ((acttock == null ? null : acttock.ResourceId) == MoveResId)
            {
                TO_BATCHDAY = ProductionCalculator.GetBatchDayFromTick(prodData.MoveInStartOfDayTick, prodData.MoveInAge, prodData.MomentTick);
                string currentLocationId = locationId;
                // Walks backwards one move at a time until it reaches the move-in location,
                // inserting each segment at the front so the list ends up in time order. Each
                // move's day becomes the previous segment's ToBatchDay, so neighbouring segments
                // share the move day. Example: move-in at age 0, a move on day 5 and the moment on
                // day 9 give MOVE_IN 0..5 and MOVE 5..9.
                while (currentLocationId != prodData.MoveInLocationId)
                {
                    var act = HandleMoveInfos_GetMove(readableDb, prodData, currentLocationId);
                    if (act == null)
                    {
                        break;
                    }
                    int FROM_BATCHDAY = ProductionCalculator.GetBatchDayFromTick(prodData.MoveInStartOfDayTick, prodData.MoveInAge, act.ActivityTick.Value);
                    result.MoveActivities.Add(act.Id, act);
                    // The newest segment keeps an empty NextActivityId and long.MaxValue as
                    // NextActivityTick, which marks it as open-ended.
                    result.MoveInfos.Insert(0, new MoveInfo(){ LocationId = currentLocationId, Type = ProductionMoveInfos.ActivityType.MOVE, ActivityId = act.Id, ActivityTick = act.ActivityTick.Value, NextActivityId = NEXT_ACTIVITY_ID, NextActivityTick = NEXT_ACTIVITY_TICK, FromBatchDay = FROM_BATCHDAY, ToBatchDay = TO_BATCHDAY});
                    NEXT_ACTIVITY_ID = act.Id;
                    NEXT_ACTIVITY_TICK = act.ActivityTick.Value;
                    currentLocationId = act.LocationId;
                    TO_BATCHDAY = FROM_BATCHDAY;
                }
            }
            result.MoveInActivity = HandleMoveInfos_GetMoveIn(readableDb, prodData, prodData.MoveInId);
            // The move-in segment is always prepended last, so it comes first. It starts at
            // MoveInAge and runs to the day of the first move, or to the moment's day when no move
            // was walked. Its ActivityTick is not set here.
            result.MoveInfos.Insert(0, new MoveInfo(){ LocationId = prodData.MoveInLocationId, Type = ProductionMoveInfos.ActivityType.MOVE_IN, ActivityId = prodData.MoveInId, NextActivityId = NEXT_ACTIVITY_ID, NextActivityTick = NEXT_ACTIVITY_TICK, FromBatchDay = prodData.MoveInAge, ToBatchDay = TO_BATCHDAY});
            return result;
        }
        protected virtual ProductionMoveInfos CreateEmptyResult()
        {
            return new ProductionMoveInfos();
        }
        /// <summary>
        /// Runs each segment on its own: it clamps the requested day range to the segment,
        /// initializes that location's days, sets bird counts, then calls the handlers selected in
        /// dataType. If the clamped range is empty, the location gets an empty dictionary and the
        /// per-day handlers do nothing for it.
        /// </summary>
        public virtual ProductionDailyDatas GetDailyDatas(DatabaseUnitOfWork readableDb, ProductionDailyDataType dataType, ProductionData prodData, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            ProductionDailyDatas resultDatas = new ProductionDailyDatas();
            resultDatas.MoveInfos = GetMoveInfos(readableDb, prodData);
            foreach (var moveInfo in resultDatas.MoveInfos.MoveInfos)
            {
                int moveInfoFromBatchday = Math.Max(fromBatchDay, moveInfo.FromBatchDay);
                int moveInfoToBatchday = Math.Min(toBatchDay, moveInfo.ToBatchDay);
                // The map is keyed by location id, so a location that appears in more than one
                // segment keeps only the last segment's days.
                resultDatas.Datas[moveInfo.LocationId] = InitializeDailyDatas(moveInfoFromBatchday, moveInfoToBatchday);
                // One tick before the next activity, so the state read is the one in effect while
                // the birds were at this location. For the open-ended last segment this is
                // long.MaxValue - 1.
                var productionData = GetProductionData(readableDb, moveInfo.LocationId, moveInfo.NextActivityTick - 1);
                // Bird count
                {
                    var ret = GetDailyBirdsCount(readableDb, productionData, moveInfoFromBatchday, moveInfoToBatchday);
                    ct.ThrowIfCancellationRequested();
                    foreach (var kvp in ret)
                    {
                        if (resultDatas.Datas[moveInfo.LocationId].ContainsKey(kvp.Key))
                        {
                            resultDatas.Datas[moveInfo.LocationId][kvp.Key].BirdCount = kvp.Value;
                        }
                    }
                    ct.ThrowIfCancellationRequested();
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.Deadbirds)){
                    // The handlers receive the caller's prodData, not productionData, so their day
                    // boundaries come from the original move-in.
                    HandleDailyDatasDeadBird(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.Weights)){
                    HandleDailyDatasWeights(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.FeedConsumptions)){
                    HandleDailyDatasFeedConsumptions(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.WaterConsumptions)){
                    HandleDailyDatasWaterConsumptions(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.Temperatures)){
                    HandleDailyDatasTemperatures(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.Humidities)){
                    HandleDailyDatasHumidities(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.EggWeights)){
                    HandleDailyDatasEggWeights(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
                if(FlagsHelper.IsSet(dataType, ProductionDailyDataType.EggCounts)){
                    HandleDailyDatasEggCounts(readableDb, prodData, moveInfo, resultDatas.Datas[moveInfo.LocationId], moveInfoFromBatchday, moveInfoToBatchday, ct);
                }
            }
            return resultDatas;
        }
        /// <summary>
        /// For each day of the segment, the tick window is clamped to the time the birds were at
        /// the location. It averages raw readings when any exist in that window. Otherwise it takes
        /// the daily aggregate for the Others placement whose range covers the window start, and
        /// leaves null if there is none.
        /// </summary>
        protected virtual void HandleDailyDatasTemperatures(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            // The bound repeats the segment's ToBatchDay check, so every i stays inside the keys
            // InitializeDailyDatas created for this location.
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i++)
            {
                ct.ThrowIfCancellationRequested();
                long fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, i));
                long toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, i));
                // This existence check decides between raw averaging and the aggregate fallback;
                // an empty raw window never reaches GetAverageTemperature.
                if (mTemperatureManager.GetAllQuery(readableDb).Where(x => x.LocationId == moveInfo.LocationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick).Any())
                {
                    var rtData = mTemperatureManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                    datas[i].Temperatures = ProductionCalculator.GetAverageTemperature(rtData);
                }
                else
                {
                    var aggData = mTemperatureDailyAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == moveInfo.LocationId && x.FromTick <= fromTick && x.ToTick >= fromTick && x.SensorPlacement == LocationSensorConfig.Placement.Others).FirstOrDefault();
                    datas[i].Temperatures = aggData?.Avg;
                }
            }
        }
        /// <summary>
        /// Same flow as the temperature handler, applied to humidity: it averages raw readings
        /// inside the clamped window when any exist, or else falls back to the Others-placement
        /// daily aggregate covering the window start.
        /// </summary>
        protected virtual void HandleDailyDatasHumidities(DatabaseUnitOfWork readableDb, ProductionData prodData, MoveInfo moveInfo, Dictionary<int, DailyData> datas, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            for (int i = fromBatchDay; i <= moveInfo.ToBatchDay && i <= toBatchDay; i++)
            {
                ct.ThrowIfCancellationRequested();
                long fromTick = Math.Max(moveInfo.ActivityTick, GetBatchDayStartTick(prodData, i));
                long toTick = Math.Min(moveInfo.NextActivityTick, GetBatchDayEndTick(prodData, i));
                if (mHumidityManager.GetAllQuery(readableDb).Where(x => x.LocationId == moveInfo.LocationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick).Any())
                {
                    var rtData = mHumidityManager.GetDataByTickRange(readableDb, moveInfo.LocationId, fromTick, toTick);
                    datas[i].Humidities = ProductionCalculator.GetAverageHumidity(rtData);
                }
                else
                {
                    var aggData = mHumidityDailyAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == moveInfo.LocationId && x.FromTick <= fromTick && x.ToTick >= fromTick && x.SensorPlacement == LocationSensorConfig.Placement.Others).FirstOrDefault();
                    datas[i].Humidities = aggData?.Avg;
                }
            }
        }
        /// <summary>
        /// Returns the end of the next chunk of days: currentBatchDay plus MAX_BATCH_DAY_RANGE,
        /// stepped down until it is within both limits. Example: current 3, segment end 8, request
        /// end 20 gives 13, which steps down to 8. If either limit is below currentBatchDay, the
        /// result falls below currentBatchDay too.
        /// </summary>
        protected virtual int GetNextBatchDayRange(int currentBatchDay, int moveInfoBatchday, int toBatchDay)
        {
            int nextToBatchDay = currentBatchDay + MAX_BATCH_DAY_RANGE;
            while ((nextToBatchDay > moveInfoBatchday || nextToBatchDay > toBatchDay))
            {
                nextToBatchDay--;
            }
            return nextToBatchDay;
        }
        /// <summary>
        /// Creates one DailyData for each day from fromBatchDay to toBatchDay inclusive. If
        /// fromBatchDay is greater than toBatchDay, it returns an empty dictionary.
        /// </summary>
        Dictionary<int, DailyData> InitializeDailyDatas(int fromBatchDay, int toBatchDay)
        {
            var result = new Dictionary<int, DailyData>();
            for (int batchDay = fromBatchDay; batchDay <= toBatchDay; batchDay++)
            {
                result.Add(batchDay, new DailyData(){BatchDay = batchDay});
            }
            return result;
        }
        /// <summary>
        /// Raw and aggregated sensor managers, set in the constructor and read only by the
        /// temperature and humidity handlers.
        /// </summary>
        LocationTemperatureManager mTemperatureManager;
        LocationHumidityManager mHumidityManager;
        LocationTemperatureDailyAggrManager mTemperatureDailyAggrManager;
        LocationHumidityDailyAggrManager mHumidityDailyAggrManager;
    }
}
