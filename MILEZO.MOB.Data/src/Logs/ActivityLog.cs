/*
 * Records one logged farm activity: a category code, the resource and related ids, an optional
 * tick timestamp and free-form extra strings.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Logs
{
    public class ActivityLog : BaseFarmModel
    {
        public int CategoryType { get; set; }

        public string ResourceId { get; set; }

        public string RelatedId { get; set; }

        public long? ActivityTick { get; set; }

        // Custom data of each category
        public string Extra { get; set; }
        public string Extra2 { get; set; }

        public string ObjId { get; set; }
    }
}
