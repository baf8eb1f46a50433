/*
 * Declares one location entry within a batch item, with its own batch state, animal count and
 * tick-based times.
 */
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IBatchLocationResponseItem
    {
        Guid LocationId { get; set; }
        string LocationName { get; set; }
        Guid? MoveId { get; set; }
        Guid? SplitId { get; set; }
        Gender? Gender { get; set; }
        decimal? Weight { get; set; }
        int NumberOfAnimals { get; set; }
        /// <summary>
        /// All three ticks are nullable, unlike NumberOfAnimals and LocationBatchState.
        /// </summary>
        long? MoveInOrMoveTick { get; set; }
        long? LocationEmptyTick { get; set; }
        long? SplitTick { get; set; }
        BatchState LocationBatchState { get; set; }
    }
}
