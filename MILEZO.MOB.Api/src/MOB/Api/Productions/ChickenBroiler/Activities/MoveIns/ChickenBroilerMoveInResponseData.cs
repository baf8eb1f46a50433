/*
 * Response shape for a move-in record, extending BaseResponseDto. Unlike the request, it adds
 * FarmId and SourceType. Its identifiers, NumberOfAnimals, TargetMoveOutTick, Gender, MoveInAge
 * and ActivityTick are non-nullable, while weight, supplier, parent data, ReferenceFactor and
 * DeliveryNoteNo stay optional.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.MoveIn;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveIns
{
    public class ChickenBroilerMoveInResponseData : BaseResponseDto, IBroilerMoveInResponseDto
    {
        public Guid Id { get; set; }

        public Guid FarmId { get; set; }

        public Guid LocationId { get; set; }

        public string BatchName { get; set; }

        public int NumberOfAnimals { get; set; }

        public long TargetMoveOutTick { get; set; }

        public Guid CurveProfileId { get; set; }

        public Gender Gender { get; set; }

        public int MoveInAge { get; set; }

        public decimal? MoveInWeight { get; set; }

        public Guid? AnimalSupplierId { get; set; }

        public string ParentBatchNumber { get; set; }

        public int? ParentAge { get; set; }

        public decimal? ReferenceFactor { get; set; }

        public string DeliveryNoteNo { get; set; }

        public long ActivityTick { get; set; }

        /// <summary>
        /// SourceType exists only on the response; the request type has no property to set it.
        /// </summary>
        public SourceType SourceType { get; set; }
    }
}
