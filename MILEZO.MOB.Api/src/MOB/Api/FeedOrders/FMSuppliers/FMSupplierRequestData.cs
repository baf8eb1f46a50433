/*
 * Request body for a feed supplier; unlike other request types here its Id is a non-nullable Guid.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MOB.Common.Api;
using System;

namespace MILEZO.MOB.Api.FeedOrders.FMSuppliers
{
    public class FMSupplierRequestData : BaseSyncRequestData
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
    }
}
