/*
 * Farm-scoped model for a location log entry, holding a location id, an activity type and an
 * activity tick.
 */
using MILEZO.MOB.Data.Model;
using SQLite;

namespace MILEZO.MOB.Data.Locations.Logs
{
    public class LocationLog : BaseFarmModel
    {
        public string LocationId { get; set; }
        public int? ActivityType { get; set; }
        public long? ActivityTick { get; set; }

        public LocationLog() { }
    }
}
