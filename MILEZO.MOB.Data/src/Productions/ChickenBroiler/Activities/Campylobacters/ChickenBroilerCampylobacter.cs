/*
 * Holds one broiler Campylobacter activity for local storage, adding location, activity tick,
 * veterinarian id and description to the common farm model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters
{
    public class ChickenBroilerCampylobacter : BaseFarmModel, ICampylobacter
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string VeterinarianId { get; set; }
        public string Description { get; set; }
    }
}
