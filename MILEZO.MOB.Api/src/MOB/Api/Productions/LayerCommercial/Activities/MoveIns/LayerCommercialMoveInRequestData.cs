/*
 * Request body for a commercial-layer move-in. It records batch name, animal count, weight, target
 * move-out tick, curve profile, gender, supplier, parent batch details, ages, reference factor and
 * delivery note. Every field is optional.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveIn;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns
{
    public class LayerCommercialMoveInRequestData : BaseSyncRequestData, ILayerMoveInRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public string BatchName { get; set; }
        public decimal? MoveInWeight { get; set; }
        public int? NumberOfAnimals { get; set; }
        /// <summary>
        /// TargetMoveOutTick is a separate planned tick, while ActivityTick below records when the
        /// move-in itself took place.
        /// </summary>
        public long? TargetMoveOutTick { get; set; }
        public Guid? CurveProfileId { get; set; }
        public Gender? Gender { get; set; }
        public Guid? AnimalSupplierId { get; set; }
        public string ParentBatchNumber { get; set; }
        public int? ParentAge { get; set; }
        public int? MoveInAge { get; set; }
        /// <summary>
        /// ReferenceFactor has no range check in this class; any decimal or null is accepted.
        /// </summary>
        public decimal? ReferenceFactor { get; set; }
        public string DeliveryNoteNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
