/*
 * Declares a per-batch, per-location tally of live and dead birds split by gender, plus an egg
 * count.
 */
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IBirdCountResponseDto
    {
        /// <summary>
        /// Every member, including both ids, is nullable.
        /// </summary>
        Guid? BatchId { get; set; }
        Guid? LocationId { get; set; }
        int? NumberOfBirds { get; set; }
        int? NumberOfFemale { get; set; }
        int? NumberOfMale { get; set; }
        int? NumberOfDeadBirds { get; set; }
        int? NumberOfDeadFemale { get; set; }
        int? NumberOfDeadMale { get; set; }
        int? NumberOfDeadAsHatched { get; set; }
        int? EggCount { get; set; }
    }
}
