/*
 * Response shape for a move-out record, extending BaseResponseDto. It adds FarmId and SourceType
 * to the request fields and makes the identifiers, NumberOfAnimals, StartOfLoadingTick and
 * ActivityTick non-nullable. FeedingLineEmptyTick and AnimalCatcherId remain nullable, and
 * ReceiptNo and ServiceNo are plain strings.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveOut;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts
{
    public class ChickenBroilerMoveOutResponseData : BaseResponseDto, IBroilerMoveOutResponseDto
    {
        public Guid Id { get; set; }

        public Guid FarmId { get; set; }

        public Guid LocationId { get; set; }

        public SourceType SourceType { get; set; }

        public int NumberOfAnimals { get; set; }

        public long? FeedingLineEmptyTick { get; set; }

        public Guid? AnimalCatcherId { get; set; }

        public long StartOfLoadingTick { get; set; }

        public Guid MoveInId { get; set; }

        public string ReceiptNo { get; set; }

        public string ServiceNo { get; set; }

        public long ActivityTick { get; set; }
    }
}
