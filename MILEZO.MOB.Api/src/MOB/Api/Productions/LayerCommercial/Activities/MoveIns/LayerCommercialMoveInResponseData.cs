/*
 * Response for a commercial-layer move-in. Batch name, count, target move-out tick, curve profile,
 * gender and move-in age become required values. Weight, supplier, parent details and reference
 * factor stay nullable. Deletion and audit members forward to BaseResponseDto, so every interface
 * view shares the same stored values.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveIn;
using MILEZO.Shared.Production.MoveIn;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns
{
    public class LayerCommercialMoveInResponseData : BaseResponseDto, ILayerMoveInResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public string BatchName { get; set; }
        /// <summary>
        /// NumberOfAnimals, TargetMoveOutTick, CurveProfileId, Gender and MoveInAge are
        /// non-nullable here although the request allows null for each of them.
        /// </summary>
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
        public SourceType SourceType { get; set; }

        /// <summary>
        /// IsDeleted is implemented for IMoveInResponseDto, which the class does not list directly.
        /// It is reached only indirectly, and it forwards to the inherited flag.
        /// </summary>
        bool IMoveInResponseDto.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// Each audit member forwards to the inherited same-named property.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }
    }
}
