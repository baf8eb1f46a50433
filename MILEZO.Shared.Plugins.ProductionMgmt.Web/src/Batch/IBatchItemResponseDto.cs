/*
 * Declares one batch entry in a batch list: enum-typed source, production and state values, ids,
 * names, tick-based times and a list of per-location entries.
 */
using MILEZO.Shared.Core.Enums;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IBatchItemResponseDto
    {
        Guid Id { get; set; }
        SourceType SourceType { get; set; }
        ProductionType ProductionType { get; set; }
        Guid FarmId { get; set; }
        Guid? MoveInId { get; set; }
        int MoveInAge { get; set; }
        string Name { get; set; }
        Guid? CurveProfileId { get; set; }
        Guid? AnimalSupplierId { get; set; }
        string ParentBatchNumber { get; set; }
        /// <summary>
        /// All times are long ticks. MoveInTick always has a value, while both move-out ticks are
        /// nullable.
        /// </summary>
        long MoveInTick { get; set; }
        long? TargetMoveOutTick { get; set; }
        long? FinalMoveOutTick { get; set; }
        decimal? ReferenceFactor { get; set; }
        BatchState OverallBatchState { get; set; }
        /// <summary>
        /// Uses IBatchLocationResponseItem, so one batch item can carry any number of location
        /// entries.
        /// </summary>
        IEnumerable<IBatchLocationResponseItem> Location { get; set; }
    }
}
