/*
 * Request contract for moving animals from LocationId to TargetLocationId under a given MoveInId.
 * It carries an optional weight, animal count and supporting service details. Every member is
 * nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Move
{
    public interface IMoveRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? TargetLocationId { get; set; }

        decimal? MoveWeight { get; set; }

        int? NumberOfAnimals { get; set; }

        Guid? SupportingServiceId { get; set; }

        Guid? MoveInId { get; set; }

        /// <summary>
        /// Service No. if no SupportingServiceId
        /// </summary>
        string ServiceNo { get; set; }

        long? ActivityTick { get; set; }
    }
}
