/*
 * Declares the read-write shape of one batch's details. It holds the batch, farm and location ids,
 * a day count and a note flag, then a long run of nullable counts and decimal figures.
 */
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IBatchDetailsResponseDto
    {
        Guid BatchId { get; set; }
        int DayFromMoveIn { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        bool HasNote { get; set; }
        /// <summary>
        /// Every member from here down is nullable, so an implementation may return it without a
        /// value. Only the ids, DayFromMoveIn and HasNote always carry one.
        /// </summary>
        int? BirdAlive { get; set; }
        int? SumMoveCount { get; set; }
        int? SumMoveoutCount { get; set; }
        int? SumDeathCount { get; set; }
        int? SumMixedDeathCount { get; set; }
        int? SumMaleDeathCount { get; set; }
        int? SumFemaleDeathCount { get; set; }
        decimal? AvgWeightPerAnimal { get; set; }
        decimal? AvgMixedWeightPerAnimal { get; set; }
        decimal? AvgMaleWeightPerAnimal { get; set; }
        decimal? AvgFemaleWeightPerAnimal { get; set; }
        decimal? SumFeedConPerAnimal { get; set; }
        decimal? SumWaterConPerAnimal { get; set; }
        decimal? AvgTemperature { get; set; }
        decimal? AvgHumidity { get; set; }
        /// <summary>
        /// The Aggr-prefixed members are set on their own and are not derived here from the plain
        /// members above.
        /// </summary>
        decimal? AggrAvgWeight { get; set; }
        decimal? AggrSumFeedConPerAnimal { get; set; }
        decimal? AggrSumWaterConPerAnimal { get; set; }
        decimal? AggrAvgTemperature { get; set; }
        decimal? AggrAvgHumidity { get; set; }
        int? AggrSumEggCount { get; set; }
        int? SumReminder { get; set; }
    }
}
