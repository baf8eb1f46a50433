/*
 * Response shape for a feed delivery; unlike the request, supplier, component, Amount and
 * ActivityTick are non-nullable, and FarmId is added alongside obsolete and deleted flags.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloFeedDeliveryResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid SiloId { get; set; }
        Guid FarmId { get; set; }
        Guid FeedSupplierId { get; set; }
        Guid ComponentId { get; set; } 
        decimal Amount { get; set; }
        string SupplyNo { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
