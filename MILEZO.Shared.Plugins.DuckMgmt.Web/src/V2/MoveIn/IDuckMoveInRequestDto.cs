using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.MoveIn
{
    /// <summary>
    /// Version 2 move in request contract. Every value type is nullable so a missing field arrives
    /// as null rather than zero or an empty Guid, and the metadata rules can tell an absent value
    /// from a real zero.
    /// </summary>
    public interface IDuckMoveInRequestDto
    {
        /// <summary>
        /// Move In identifier.
        /// </summary>
        Guid? Id { get; set; }

        /// <summary>
        /// Location relationship.
        /// </summary>
        Guid? LocationId { get; set; }

        /// <summary>
        /// Batch name.
        /// </summary>
        String BatchName { get; set; }

        /// <summary>
        /// Total batch weight.
        /// </summary>
        Decimal? MoveInWeight { get; set; }

        /// <summary>
        /// Moved in animals count.
        /// </summary>
        Int32? NumberOfAnimals { get; set; }

        /// <summary>
        /// Target move out tick.
        /// </summary>
        Int64? TargetMoveOutTick { get; set; }

        /// <summary>
        /// Performance curves profile relationship.
        /// </summary>
        Guid? CurveProfileId { get; set; }

        /// <summary>
        /// Animal Supplier relationship.
        /// </summary>
        Guid? AnimalSupplierId { get; set; }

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
        Int32? MoveInAge { get; set; }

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
        Int64? ActivityTick { get; set; }
    }
}
