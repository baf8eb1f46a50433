/*
 * Request contract for moving animals out of a location under a given MoveInId, with catcher,
 * loading and feeding-line ticks and receipt and service numbers; every member is nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.MoveOut
{
    public interface IMoveOutRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        int? NumberOfAnimals { get; set; }

        long? FeedingLineEmptyTick { get; set; }

        Guid? AnimalCatcherId { get; set; }

        long? StartOfLoadingTick { get; set; }

        Guid? MoveInId { get; set; }

        string ReceiptNo { get; set; }

        string ServiceNo { get; set; }

        long? ActivityTick { get; set; }
    }
}
