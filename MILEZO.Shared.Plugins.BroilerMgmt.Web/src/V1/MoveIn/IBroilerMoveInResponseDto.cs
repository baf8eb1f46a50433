/*
 * Version 1 move-in response. NumberOfAnimals, TargetMoveOutTick, BreedId, Gender and MoveInAge
 * are non-nullable. Weight, supplier, parent details and reference factor stay nullable, as they
 * are in the request. FarmId and IsDeleted are added.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveIn
{
    public interface IBroilerMoveInResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        string BatchName { get; set; }

        int NumberOfAnimals { get; set; }

        long TargetMoveOutTick { get; set; }

        Guid BreedId { get; set; }

        Gender Gender { get; set; }

        int MoveInAge { get; set; }

        decimal? MoveInWeight { get; set; }

        Guid? AnimalSupplierId { get; set; }

        string ParentBatchNumber { get; set; }

        int? ParentAge { get; set; }

        decimal? ReferenceFactor { get; set; }

        string DeliveryNoteNo { get; set; }

        long ActivityTick { get; set; }

        bool IsDeleted { get; set; }
    }
}
