/*
 * Declares one row of a production overview, pairing a batch and house with its state, a tick and
 * batch day, bird counts and egg figures.
 */
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IProductionOverviewResponseDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        long ActivityTick { get; set; }
        int BatchDay { get; set; }
        Guid FarmId { get; set; }
        string HouseName { get; set; }
        BatchState BatchState { get; set; }
        ProductionType ProductionType { get; set; }
        /// <summary>
        /// The two bird counts are plain ints and always present, while weight and all egg figures
        /// are nullable.
        /// </summary>
        int NumberOfBirds { get; set; }
        int NumberOfDeadBirds { get; set; }
        decimal? Weight { get; set; }
        decimal? EggPerHenHoused { get; set; }
        decimal? LayingRate { get; set; }
        decimal? LayingRateRef { get; set; }
        decimal? EggRateClassA { get; set; }
        decimal? EggRateClassB { get; set; }
        int? TotalEggs { get; set; }
    }
}
