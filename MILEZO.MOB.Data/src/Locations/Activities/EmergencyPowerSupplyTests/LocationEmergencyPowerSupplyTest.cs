/*
 * Stores one emergency power supply test for a location: its activity time as ticks, a nullable
 * pass flag and a comment.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests
{
    public class LocationEmergencyPowerSupplyTest : BaseFarmModel
    {
        public string LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public bool? Passed { get; set; }

        public string Comment { get; set; }
    }
}
