/*
 * Request contract for a silo feed delivery, naming supplier, component, amount and supply number;
 * every member is nullable.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloFeedDeliveryRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? SiloId { get; set; }
        Guid? FeedSupplierId { get; set; }
        Guid? ComponentId { get; set; }
        decimal? Amount { get; set; }
        string SupplyNo { get; set; }
        long? ActivityTick { get; set; }
    }
}
