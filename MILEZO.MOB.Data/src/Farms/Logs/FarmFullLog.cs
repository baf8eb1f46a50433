/*
 * Holds one farm activity log entry: its category, resource and related ids, a name and an
 * optional activity time in ticks.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Farms.Logs
{
    public class FarmFullLog : BaseFarmModel
    {
        public int CategoryType { get; set; }
        public string ResourceId { get; set; }
        public string RelatedId { get; set; }
        public string Name { get; set; }

        public long? ActivityTick { get; set; }
    }
}
