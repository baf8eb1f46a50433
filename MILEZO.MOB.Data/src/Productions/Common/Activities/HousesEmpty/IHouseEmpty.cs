/*
 * A farm-scoped house-empty activity with a location, an optional tick, a move-in reference and a
 * nullable source type.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty
{
    public interface IHouseEmpty : IFarmModel
    {
        string LocationId { get; set; }
        long? ActivityTick { get; set; }
        string MoveInId { get; set; }
        int? SourceType { get; set; }
    }
}
