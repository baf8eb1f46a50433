/*
 * House-empty record with location, activity ticks, linked move-in id and an int source type,
 * shared through IHouseEmpty.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty
{
    public class TurkeyBroilerHouseEmpty : BaseFarmModel, IHouseEmpty
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        public int? SourceType { get; set; }
    }
}
