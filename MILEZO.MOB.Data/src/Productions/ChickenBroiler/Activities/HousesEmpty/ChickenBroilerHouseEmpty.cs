/*
 * Holds one broiler house-empty activity for local storage, adding location, activity tick, linked
 * move-in id and a source type code to the common farm model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty
{
    public class ChickenBroilerHouseEmpty : BaseFarmModel, IHouseEmpty
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        public int? SourceType { get; set; }
    }
}
