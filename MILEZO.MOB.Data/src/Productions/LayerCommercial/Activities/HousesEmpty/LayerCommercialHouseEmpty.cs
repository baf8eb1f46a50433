/*
 * Local record of a house-empty activity that adds a location, activity tick, linked move-in and
 * source type to the shared farm model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty
{
    public class LayerCommercialHouseEmpty : BaseFarmModel, IHouseEmpty
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string MoveInId { get; set; }
        public int? SourceType { get; set; }
    }
}
