/*
 * One order line: a component going into a silo, with optional quantity, GPS location and remarks.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.FeedOrders.Orders
{
    public class OrderItem : BaseModel
    {
        public string ComponentId { get; set; }
        public string SiloId { get; set; }
        public decimal? Quantity { get; set; }
        public string GPSLocation { get; set; }
        public string Remarks { get; set; }
    }
}
