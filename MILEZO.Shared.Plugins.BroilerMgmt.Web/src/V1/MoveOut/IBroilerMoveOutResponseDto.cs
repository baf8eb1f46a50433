/*
 * Move-out response in which the ids, NumberOfAnimals and StartOfLoadingTick become non-nullable,
 * while FeedingLineEmptyTick and AnimalCatcherId stay nullable. SourceType, FarmId and IsDeleted
 * are added to the request's fields.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveOut
{
    public interface IBroilerMoveOutResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        SourceType SourceType { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        Guid MoveInId { get; set; }

        int NumberOfAnimals { get; set; }

        long StartOfLoadingTick { get; set; }

        long? FeedingLineEmptyTick { get; set; }

        Guid? AnimalCatcherId { get; set; }

        string ReceiptNo { get; set; }

        string ServiceNo { get; set; }

        long ActivityTick { get; set; }

        bool IsDeleted { get; set; }
    }
}
