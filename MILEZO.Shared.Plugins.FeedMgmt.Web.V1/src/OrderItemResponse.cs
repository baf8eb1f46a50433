/*
 * Output shape of one order line, adding names and a product number to the request's silo,
 * component, quantity and remarks.
 */
using System;

namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderItemResponse 
    {
        public string Name { get; set; }
        public string SiloName { get; set; }
        public Guid SiloId { get; set; }
        public string ProductNumber { get; set; }
        /// <summary>
        /// Nullable here, unlike OrderItemRequest.ComponentId.
        /// </summary>
        public Guid? ComponentId { get; set; }
        public double Quantity { get; set; }
        public string GPSLocation { get; set; }
        public string Remarks { get; set; }

        public OrderItemResponse()
        {
        }
    }
}
