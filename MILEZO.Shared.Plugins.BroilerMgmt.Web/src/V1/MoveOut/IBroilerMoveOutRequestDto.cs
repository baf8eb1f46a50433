/*
 * Move-out sync request tied to its move-in by MoveInId. It carries the animal count, catcher,
 * loading and feeding-line ticks, and receipt and service numbers, and every field is optional.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveOut
{
    public interface IBroilerMoveOutRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? MoveInId { get; set; }

        int? NumberOfAnimals { get; set; }

        long? FeedingLineEmptyTick { get; set; }

        Guid? AnimalCatcherId { get; set; }

        long? StartOfLoadingTick { get; set; }

        string ReceiptNo { get; set; }

        string ServiceNo { get; set; }

        long? ActivityTick { get; set; }
    }
}
