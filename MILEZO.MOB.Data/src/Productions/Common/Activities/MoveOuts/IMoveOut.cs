/*
 * A farm-scoped move-out record with its location, tick, animal count, loading and catcher
 * details, a move-in reference, and receipt and service numbers.
 */
using MILEZO.MOB.Data.Model;
namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts
{
    public interface IMoveOut : IFarmModel
    {
        string LocationId { get; set; }
        long? ActivityTick { get; set; }

        int? NumberOfAnimals { get; set; }

        long? FeedingLineEmptyTick { get; set; }
        string AnimalCatcherId { get; set; }
        long? StartOfLoadingTick { get; set; }
        string MoveInId { get; set; }
        string ReceiptNo { get; set; }
        string ServiceNo { get; set; }
        /// <summary>
        /// TotalBird is a plain int, so when unset it is 0, not null like the other counts.
        /// </summary>
        int TotalBird { get; set; }
        int? SourceType { get; set; }
    }
}
