/*
 * Shared production contracts: the daily-input base that the raw inputs extend, a per-category
 * helper for reading production data, production states, and combinable daily-data flags. Every
 * helper query after GetProductionData takes the ProductionData it returns. A caller therefore
 * gets that object first, then passes it along with a readable DatabaseUnitOfWork.
 */
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Model;
using System;
using System.Collections.Generic;
using System.Threading;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions
{
    public interface IProductionDailyInputModel : IFarmModel
    {
        string LocationId { get; set; }
        long? ActivityTick { get; set; }
    }

    public interface IProductionsHelper
    {
        ActivityCategory Category { get; }
        List<string> GetMovementActivitiesIds();

        ProductionData GetProductionData(DatabaseUnitOfWork readableDb, string locationId, long lastTick);

        ProductionBirdCountData GetBirdsCount(DatabaseUnitOfWork readableDb, ProductionData productionData, long tick);
        Dictionary<int, ProductionBirdCountData> GetDailyBirdsCount(DatabaseUnitOfWork readableDb, ProductionData productionData, int dayFrom, int dayTo);

        ProductionMoveInfos GetMoveInfos(DatabaseUnitOfWork readableDb, ProductionData prodData);

        /// <summary>
        /// dataType can combine several ProductionDailyDataType flags in one call.
        /// </summary>
        ProductionDailyDatas GetDailyDatas(DatabaseUnitOfWork readableDb, ProductionDailyDataType dataType, ProductionData prodData, int fromBatchDay, int toBatchDay, CancellationToken ct);
    }

    /// <summary>   Values that represent Production State. </summary>
    public enum ProductionState
    {
        /// <summary>   An enum constant representing the occupied option. </summary>
        Occupied,

        /// <summary>   An enum constant representing the empty option. </summary>
        Empty,

        /// <summary>   An enum constant representing the error option. </summary>
        Error
    }

    /// <summary>
    /// Flags combine bitwise. For example, Deadbirds | Weights is 0x0002 | 0x0010 = 0x0012.
    /// </summary>
    [Flags]
    public enum ProductionDailyDataType
    {
        None        = 0x0000,
        Deadbirds   = 0x0002,
        FeedConsumptions    = 0x0004,
        WaterConsumptions   = 0x0008,
        Weights     = 0x0010,
        Humidities  = 0x0020,
        Temperatures    = 0x0040,
        EggWeights  = 0x0080,
        EggCounts   = 0x0100,
        WaterConsumptionPerFarm = 0x0200,
        FeedConsumptionPerFarm  = 0x0400,
        Light       = 0x0800,
        AveragedLayingCycle = 0x1000,
        /// <summary>
        /// All sets bits 1 through 12, which are the twelve named flags together. 0x0001 belongs to
        /// no member, so All is 0x1FFE.
        /// </summary>
        All         = 0x1FFE,
    }
}
