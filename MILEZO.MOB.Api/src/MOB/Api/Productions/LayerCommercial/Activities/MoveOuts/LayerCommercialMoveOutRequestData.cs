/*
 * Request body for a commercial-layer move-out. It records animal count, feeding-line-empty and
 * loading-start ticks, animal catcher, receipt and service numbers, the move-in being closed, and
 * the activity tick. Every field is optional.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveOut;
using System;
using MILEZO.Shared.Production.MoveOut;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts
{
    public class LayerCommercialMoveOutRequestData : BaseSyncRequestData, IMoveOutRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public int? NumberOfAnimals { get; set; }
        /// <summary>
        /// FeedingLineEmptyTick and StartOfLoadingTick are separate tick values from ActivityTick,
        /// and this class sets no order among the three.
        /// </summary>
        public long? FeedingLineEmptyTick { get; set; }
        public Guid? AnimalCatcherId { get; set; }
        public long? StartOfLoadingTick { get; set; }
        /// <summary>
        /// MoveInId links the move-out to the move-in whose animals leave. A null value leaves that
        /// link unset.
        /// </summary>
        public Guid? MoveInId { get; set; }
        public string ReceiptNo { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
