using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.MoveIn
{
    /// <summary>
    /// Version 2 move in response contract. Values the request sends as nullable become
    /// non-nullable here, so a record read back always carries them. AnimalSupplierId,
    /// MoveInWeight, ParentAge and ReferenceFactor stay nullable, so readers must handle those as
    /// absent.
    /// </summary>
    public interface IDuckMoveInResponseDto
    {
        /// <summary>
        /// Move In identifier.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Duck Farm identifier.
        /// </summary>
        Guid FarmId { get; set; }

        /// <summary>
        /// Location relationship.
        /// </summary>
        Guid LocationId { get; set; }

        /// <summary>
        /// Batch name.
        /// </summary>
        String BatchName { get; set; }

        /// <summary>
        /// Moved in animals count.
        /// </summary>
        Int32 NumberOfAnimals { get; set; }

        /// <summary>
        /// Target move out tick.
        /// </summary>
        Int64 TargetMoveOutTick { get; set; }

        /// <summary>
        /// Performance curves profile relationship.
        /// </summary>
        Guid CurveProfileId { get; set; }

        /// <summary>
        /// Duck Animal Supplier relationship.
        /// </summary>
        Guid? AnimalSupplierId { get; set; }

        /// <summary>
        /// Total batch weight.
        /// </summary>
        Decimal? MoveInWeight { get; set; }

        /// <summary>
        /// Batch number supplied by animal supplier.
        /// </summary>
        String ParentBatchNumber { get; set; }

        /// <summary>
        /// Age of the animals at suplying.
        /// </summary>
        Int32? ParentAge { get; set; }

        /// <summary>
        /// Age of the animals at moving in.
        /// </summary>
        Int32 MoveInAge { get; set; }

        /// <summary>
        /// Reference factor used to calculate animal count and weight in case of broken batches.
        /// </summary>
        Decimal? ReferenceFactor { get; set; }

        /// <summary>
        /// Delivery note number reference.
        /// </summary>
        String DeliveryNoteNo { get; set; }

        /// <summary>
        /// Activity date tick.
        /// </summary>
        Int64 ActivityTick { get; set; }

        /// <summary>
        /// Active indicator.
        /// </summary>
        Boolean IsDeleted { get; set; }
    }
}
