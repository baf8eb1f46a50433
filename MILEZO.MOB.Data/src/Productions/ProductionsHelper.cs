/*
 * Works out which of four species helpers owns a location's production at a given tick, then hands
 * production, bird-count, move and daily-data queries to that helper. GetLocationProductionData
 * picks the helper from the newest matching movement activity log and stamps the location's stored
 * ProductionType on the result. The type-routed methods then use that ProductionType through
 * GetHelper, so callers obtain ProductionData first and pass it back in. Batch-day tick
 * conversions and the Stats methods hand straight off to ProductionCalculator; the day conversions
 * read the move-in fields of ProductionData, and one also reads the farm time zone captured at
 * construction.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Productions.ChickenBroiler;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler;
using MILEZO.MOB.Data.Productions.LayerCommercial;
using MILEZO.MOB.Data.Productions.TurkeyBroiler;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MILEZO.MOB.Data.Productions
{
    public class ProductionsHelper
    {
        private readonly LocationManager mLocationManager;

        private readonly FarmTimeZoneHelper mTimezoneHelper;
        /// <summary>
        /// Read once from the time zone helper in the constructor and kept for the object's
        /// lifetime; only GetBatchDayCurrentTimeTick uses it.
        /// </summary>
        private readonly TimeZoneInfo mFarmTimeZone;

        private readonly ChickenBroilerProductionsHelper mChickenBroilerHelper;
        private readonly TurkeyBroilerProductionsHelper mTurkeyBroilerHelper;
        private readonly DuckBroilerProductionsHelper mDuckBroilerHelper;
        private readonly LayerCommercialProductionsHelper mLayerCommercialHelper;

        public ProductionsHelper(LocationManager locationManager,
            FarmTimeZoneHelper timeZoneHelper,
            ChickenBroilerProductionsHelper chickenBroilerHelper,
            TurkeyBroilerProductionsHelper turkeyHelper,
            DuckBroilerProductionsHelper duckBroilerHelper,
            LayerCommercialProductionsHelper layerCommercialHelper)
        {
            mLocationManager = locationManager;

            mTimezoneHelper = timeZoneHelper;
            mFarmTimeZone = mTimezoneHelper.FarmTimeZoneInfo;

            mChickenBroilerHelper = chickenBroilerHelper;
            mTurkeyBroilerHelper = turkeyHelper;
            mDuckBroilerHelper = duckBroilerHelper;
            mLayerCommercialHelper = layerCommercialHelper;
        }

        /// <summary>
        /// Starts from an Error result carrying the requested id and tick, so a location that
        /// GetData does not find stays in Error state. A found location yields either Empty (no
        /// matching movement log) or whatever the chosen species helper builds.
        /// </summary>
        public ProductionData GetLocationProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick)
        {
            var result = new ProductionData()
            {
                LocationId = locationId,
                State = ProductionState.Error,
                MomentTick = lastTick
            };
            var checkLocation = mLocationManager.GetData(readableDb, locationId);
            if (checkLocation != null)
            {
                result = GetProductionData(readableDb, locationId, lastTick);
                if (result.State != ProductionState.Error)
                {
                    // The type comes from the location record, not from the helper that built the
                    // data, and the type-routed methods below choose their helper from this value.
                    // It is set only for non-Error results, so an Error result keeps the default
                    // ProductionType.
                    result.ProductionType = (ProductionType)checkLocation.ProductionType.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses the species helper from the newest qualifying activity log and lets that helper
        /// build the full ProductionData for the same tick.
        /// </summary>
        private ProductionData GetProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick)
        {
            // Category enum values are turned into ints because ActivityLog.CategoryType is
            // compared as an int in the query.
            var categories = new List<int>
            {
                (int)mChickenBroilerHelper.Category,
                (int)mTurkeyBroilerHelper.Category,
                (int)mDuckBroilerHelper.Category,
                (int)mLayerCommercialHelper.Category
            };
            // Only movement activity resource ids are gathered, so other kinds of log for the
            // location do not affect which helper is picked.
            var relatedResourceIds = new List<string>();
            relatedResourceIds.AddRange(mChickenBroilerHelper.GetMovementActivitiesIds());
            relatedResourceIds.AddRange(mTurkeyBroilerHelper.GetMovementActivitiesIds());
            relatedResourceIds.AddRange(mDuckBroilerHelper.GetMovementActivitiesIds());
            relatedResourceIds.AddRange(mLayerCommercialHelper.GetMovementActivitiesIds());

            var result = new ProductionData()
            {
                LocationId = locationId,
                State = ProductionState.Empty,
                MomentTick = lastTick
            };

            // Takes the latest log with ActivityTick at or before lastTick; the tick is inclusive.
            // On a tie, the lowest Id wins: two logs at tick 500 with Ids 3 and 7 pick Id 3.
            var lastActivityLog = readableDb.MergedDb.Connection.Table<ActivityLog>()
                .Where(i => categories.Contains(i.CategoryType) 
                        && relatedResourceIds.Contains(i.ResourceId)
                        && i.RelatedId == locationId 
                        && i.ActivityTick <= lastTick)
                .OrderByDescending(i => i.ActivityTick).ThenBy(i => i.Id)
                .FirstOrDefault();
            // With no qualifying log, the Empty result built above is returned unchanged.
            if (lastActivityLog != null)
            {
                // The query already limits CategoryType to these four categories, so one branch
                // matches. If two helpers reported the same category, the earlier branch would
                // win, and Turkey is checked first.
                if (lastActivityLog.CategoryType == (int)mTurkeyBroilerHelper.Category)
                {
                    result = mTurkeyBroilerHelper.GetProductionData(readableDb, locationId, lastTick);
                }
                else if (lastActivityLog.CategoryType == (int)mChickenBroilerHelper.Category)
                {
                    result = mChickenBroilerHelper.GetProductionData(readableDb, locationId, lastTick);
                }
                else if (lastActivityLog.CategoryType == (int)mDuckBroilerHelper.Category)
                {
                    result = mDuckBroilerHelper.GetProductionData(readableDb, locationId, lastTick);
                }
                else if (lastActivityLog.CategoryType == (int)mLayerCommercialHelper.Category)
                {
                    result = mLayerCommercialHelper.GetProductionData(readableDb, locationId, lastTick);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when GetHelper has no helper for the ProductionType.
        /// </summary>
        public ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, long tick)
        {
            return GetHelper(prodData.ProductionType)?.GetBirdsCount(readableDb, prodData, tick);
        }

        /// <summary>
        /// Works out the production data at the same tick that is being counted, and then routes it
        /// by type like the overload above.
        /// </summary>
        public ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, string locationId, long tick)
        {
            return GetBirdsCount(readableDb, GetLocationProductionData(readableDb, locationId, tick), tick);
        }

        /// <summary>
        /// The tick of the root activity (the move-in) of the batch that the location held at the
        /// given tick, or 0 when it held none.
        /// </summary>
        public long GetPreviousRootActivityTick(DatabaseUnitOfWork readableDb, string locationId, long tick)
        {
            return GetLocationProductionData(readableDb, locationId, tick)?.RootActivityTick ?? 0;
        }

        public Dictionary<int, ProductionBirdCountData> GetDailyBirdsCount(DatabaseUnitOfWork readableDb, ProductionData prodData, int dayFrom, int dayTo)
        {
            return GetHelper(prodData.ProductionType)?.GetDailyBirdsCount(readableDb, prodData, dayFrom, dayTo);
        }

        public ProductionMoveInfos GetMoveInfos(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            return GetHelper(prodData.ProductionType)?.GetMoveInfos(readableDb, prodData);
        }

        public ProductionDailyDatas GetDailyDatas(DatabaseUnitOfWork readableDb, ProductionDailyDataType dataType, ProductionData prodData, int fromBatchDay, int toBatchDay, CancellationToken ct)
        {
            return GetHelper(prodData.ProductionType)?.GetDailyDatas(readableDb, dataType, prodData, fromBatchDay, toBatchDay, ct);
        }

        /// <summary>
        /// The start tick also takes the actual MoveInTick, while the end tick and the
        /// day-from-tick conversion use only the move-in start of day and MoveInAge.
        /// </summary>
        public long GetBatchDayStartTick(ProductionData prodData, int batchDay)
        {
            return ProductionCalculator.GetBatchDayStartTick(prodData.MoveInTick, prodData.MoveInStartOfDayTick, prodData.MoveInAge, batchDay);
        }

        public long GetBatchDayEndTick(ProductionData prodData, int batchDay)
        {
            return ProductionCalculator.GetBatchDayEndTick(prodData.MoveInStartOfDayTick, prodData.MoveInAge, batchDay);
        }

        public int GetBatchDayFromTick(ProductionData prodData, long tick)
        {
            return ProductionCalculator.GetBatchDayFromTick(prodData.MoveInStartOfDayTick, prodData.MoveInAge, tick);
        }

        public long GetBatchDayCurrentTimeTick(ProductionData prodData, int batchDay)
        {
            // This is the only batch-day conversion that needs the farm time zone.
            return ProductionCalculator.GetBatchDayCurrentTimeTick(mFarmTimeZone, prodData.MoveInStartOfDayTick, prodData.MoveInAge, batchDay);
        }

        public bool IsGenderBased(ProductionData prodData, long tick)
        {
            // Only Turkey can be gender based. It is gender based when the batch was moved in as a
            // single gender, or when an as-hatched batch has split by the tick. For example, a
            // Turkey batch that is AsHatched with SplitTick 1000 gives false at tick 999 and true
            // at tick 1000.
            return prodData.ProductionType == ProductionType.Turkey 
                && (prodData.RootGender != Gender.AsHatched || IsSplitted(prodData, tick));
        }

        public bool IsSplitted(ProductionData prodData, long tick)
        {
            // A split counts only for an as-hatched root, so a batch moved in as one gender never
            // reports being split even if SplitTick is set. The split tick itself counts as split,
            // because the comparison is >=.
            if (prodData.SplitTick.HasValue && prodData.RootGender == Gender.AsHatched)
            {
                if (tick >= prodData.SplitTick.Value)
                {
                    return true;
                }
            }
            return false;
        }

        #region Stats

        /// <summary>
        /// Each Stats method hands its input list straight to the ProductionCalculator method of
        /// the same name, so empty-list and null handling is decided there. The per-bird variants
        /// also pass numberOfBirds through as given.
        /// </summary>
        public int? GetTotalDeadBird<TDeadBirdModel>(IEnumerable<TDeadBirdModel> inputList, Gender? gender = default) where TDeadBirdModel : IDeadBird
        {
            return ProductionCalculator.GetTotalDeadBird(inputList, gender);
        }

        public decimal? GetAverageWeight<TWeightModel>(IEnumerable<TWeightModel> inputList) where TWeightModel : IWeight
        {
            return ProductionCalculator.GetAverageWeight<TWeightModel>(inputList);
        }

        public decimal? GetAverageTemperature(IEnumerable<LocationTemperature> inputList)
        {
            return ProductionCalculator.GetAverageTemperature(inputList);
        }

        public decimal? GetAverageHumidity(IEnumerable<LocationHumidity> inputList)
        {
            return ProductionCalculator.GetAverageHumidity(inputList);
        }

        public decimal? GetTotalFeedConsumptionPerBird<TFeedConsumptionModel>(IEnumerable<TFeedConsumptionModel> inputList, int numberOfBirds) where TFeedConsumptionModel : IFeedConsumption
        {
            return ProductionCalculator.GetTotalFeedConsumptionPerBird<TFeedConsumptionModel>(inputList, numberOfBirds);
        }

        public decimal? GetTotalFeedConsumption<TFeedConsumptionModel>(IEnumerable<TFeedConsumptionModel> inputList) where TFeedConsumptionModel : IFeedConsumption
        {
            return ProductionCalculator.GetTotalFeedConsumption(inputList);
        }

        public decimal? GetTotalWaterConsumptionPerBird<TWaterConsumptionModel>(IEnumerable<TWaterConsumptionModel> inputList, int numberOfBirds) where TWaterConsumptionModel : IWaterConsumption
        {
            return ProductionCalculator.GetTotalWaterConsumptionPerBird<TWaterConsumptionModel>(inputList, numberOfBirds);
        }

        public decimal? GetTotalWaterConsumption<TWaterConsumptionModel>(IEnumerable<TWaterConsumptionModel> inputList) where TWaterConsumptionModel : IWaterConsumption
        {
            return ProductionCalculator.GetTotalWaterConsumption(inputList);
        }

        public decimal? GetAverageEggWeight<TEggWeightModel>(IEnumerable<TEggWeightModel> inputList) where TEggWeightModel : IEggWeight
        {
            return ProductionCalculator.GetAverageEggWeight<TEggWeightModel>(inputList);
        }

        public decimal? GetTotalEggCount<TEggCountModel>(IEnumerable<TEggCountModel> inputList) where TEggCountModel : IEggCount
        {
            return ProductionCalculator.GetTotalEggCount(inputList);
        }

        public decimal? GetTotalClassAEggCount<TEggCountModel>(IEnumerable<TEggCountModel> inputList) where TEggCountModel : IEggCount
        {
            return ProductionCalculator.GetTotalClassAEggCount<TEggCountModel>(inputList);
        }

        public decimal? GetTotalClassBEggCount<TEggCountModel>(IEnumerable<TEggCountModel> inputList) where TEggCountModel : IEggCount
        {
            return ProductionCalculator.GetTotalClassBEggCount<TEggCountModel>(inputList);
        }

        #endregion Stats

        /// <summary>
        /// An unmapped ProductionType, including one left at a default value, returns null, and the
        /// type-routed public methods then return null through their null-conditional calls.
        /// </summary>
        private IProductionsHelper GetHelper(ProductionType type)
        {
            switch (type)
            {
                case ProductionType.Turkey:
                    return mTurkeyBroilerHelper;

                case ProductionType.ChickenBroiler:
                    return mChickenBroilerHelper;

                case ProductionType.Ducks:
                    return mDuckBroilerHelper;

                case ProductionType.LayerCommercial:
                    return mLayerCommercialHelper;

                default:
                    return null;
            }
        }
    }
}
