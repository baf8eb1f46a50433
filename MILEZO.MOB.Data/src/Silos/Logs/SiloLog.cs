/*
 * Holds one silo log entry: the silo id, the activity code as an int, the amount and the activity
 * time in ticks.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Silos.Logs
{
    public class SiloLog : BaseFarmModel
    {
        public string SiloId { get; set; }

        public int? ActivityType { get; set; }

        public decimal? Amount { get; set; }

        public long? ActivityTick { get; set; }
    }
}
