/*
 * Local grit feeding record holding location id, activity ticks, amount per bird and granularity
 * on top of common farm fields.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings
{
    public class TurkeyBroilerGritFeeding : BaseFarmModel
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public decimal? AmountPerBird { get; set; }
        public decimal? Granularity { get; set; }
    }
}
