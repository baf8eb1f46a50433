/*
 * Request body for move-out entries on BaseSyncRequestData, with all fields nullable. MoveInId
 * carries a move-in Guid, which the response type requires to be non-nullable.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveOut;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts
{
    public class ChickenBroilerMoveOutRequestData : BaseSyncRequestData, IBroilerMoveOutRequestDto
    {
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public int? NumberOfAnimals { get; set; }

        /// <summary>
        /// FeedingLineEmptyTick and StartOfLoadingTick are tick values separate from ActivityTick.
        /// The response keeps FeedingLineEmptyTick nullable but not StartOfLoadingTick.
        /// </summary>
        public long? FeedingLineEmptyTick { get; set; }

        public Guid? AnimalCatcherId { get; set; }

        public long? StartOfLoadingTick { get; set; }

        public Guid? MoveInId { get; set; }

        public string ReceiptNo { get; set; }

        public string ServiceNo { get; set; }

        public long? ActivityTick { get; set; }
    }
}
