/*
 * A farm-scoped litter-quality entry holding a location, an optional tick and a nullable decimal
 * amount.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities
{
    public interface ILitterQuality : IFarmModel
    {
        string LocationId { get; set; }
        long? ActivityTick { get; set; }
        decimal? Amount { get; set; }
    }
}
