/*
 * Request body for move-in entries under the V2 contract, built on BaseSyncRequestData. All
 * value-type fields are nullable and the text fields are strings, so every field may be sent as
 * null. The matching response type makes several of these non-nullable.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.MoveIn;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns
{
    public class ChickenBroilerMoveInRequestData : BaseSyncRequestData, IBroilerMoveInRequestDto
    {
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public string BatchName { get; set; }

        public decimal? MoveInWeight { get; set; }

        public int? NumberOfAnimals { get; set; }

        public long? TargetMoveOutTick { get; set; }

        public Guid? CurveProfileId { get; set; }

        /// <summary>
        /// Uses the shared Gender enum from MILEZO.Shared.Core.Enums, wrapped as nullable so it can
        /// be omitted.
        /// </summary>
        public Gender? Gender { get; set; }

        public Guid? AnimalSupplierId { get; set; }

        public string ParentBatchNumber { get; set; }

        public int? ParentAge { get; set; }

        public int? MoveInAge { get; set; }

        public decimal? ReferenceFactor { get; set; }

        public string DeliveryNoteNo { get; set; }

        public long? ActivityTick { get; set; }
    }
}
