/*
 * A farm-scoped record of animals moved from LocationId to TargetLocationId, with a tick, weight,
 * count, gender, supporting service, move-in reference and service number.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Moves
{
    public interface IMove : IFarmModel
    {
        string LocationId { get; set; }
        string TargetLocationId { get; set; }
        long? ActivityTick { get; set; }

        decimal? MoveWeight { get; set; }

        int? NumberOfAnimals { get; set; }
        int? Gender { get; set; }

        string SupportingServiceId { get; set; }
        string MoveInId { get; set; }
        string ServiceNo { get; set; }
    }
}
