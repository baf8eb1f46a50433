/*
 * Local record of a campylobacter activity in turkey broiler production: location, activity tick,
 * veterinarian and description as plain fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters
{
    public class TurkeyBroilerCampylobacter : BaseFarmModel, ICampylobacter
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string VeterinarianId { get; set; }
        public string Description { get; set; }

    }
}
