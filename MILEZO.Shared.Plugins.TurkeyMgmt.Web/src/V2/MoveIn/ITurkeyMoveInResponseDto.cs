/*
 * V2 move-in response: the request fields plus FarmId, IsDeleted and SourceType. NumberOfAnimals,
 * TargetMoveOutTick, CurveProfileId, Gender, MoveInAge and ActivityTick become non-nullable.
 * AnimalSupplierId, MoveInWeight, ParentAge and ReferenceFactor stay nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.MoveIn
{
    public interface ITurkeyMoveInResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        string BatchName { get; set; }

        int NumberOfAnimals { get; set; }

        long TargetMoveOutTick { get; set; }

        Guid CurveProfileId { get; set; }

        Gender Gender { get; set; }

        Guid? AnimalSupplierId { get; set; }

        decimal? MoveInWeight { get; set; }

        string ParentBatchNumber { get; set; }

        int? ParentAge { get; set; }

        int MoveInAge { get; set; }

        decimal? ReferenceFactor { get; set; }

        string DeliveryNoteNo { get; set; }

        long ActivityTick { get; set; }

        bool IsDeleted { get; set; }

        SourceType SourceType { get; set; }
    }
}
