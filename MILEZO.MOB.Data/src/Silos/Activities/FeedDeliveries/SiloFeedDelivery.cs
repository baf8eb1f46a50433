/*
 * Holds one farm-scoped feed delivery into a silo, keeping the related ids as strings and the
 * amount and activity tick optional.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries
{
    public class SiloFeedDelivery : BaseFarmModel
    {
        public string SiloId { get; set; }
        public string FeedSupplierId { get; set; }
        public string ComponentId { get; set; }
        public decimal? Amount { get; set; }
        public string SupplyNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
