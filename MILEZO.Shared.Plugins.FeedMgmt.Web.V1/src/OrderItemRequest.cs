/*
 * Describes one order line as plain properties; SiloId and ComponentId are non-nullable, so
 * omitted ones stay Guid.Empty.
 */
using System;

namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderItemRequest
    {
        public Guid SiloId { get; set; }

        public Guid ComponentId { get; set; }

        public double Quantity { get; set; }

        public string GPSLocation { get; set; }

        public string Remarks { get; set; }

        public OrderItemRequest()
        {
        }
    }
}
