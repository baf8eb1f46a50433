/*
 * Response shape for a silo with its settings and status: fill level, feed unloaded today, last
 * delivery and last fill-level set as long values, and an empty forecast are all nullable, while
 * Priority is required.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        string Name { get; set; }
        Guid? ComponentId { get; set; }
        decimal? Capacity { get; set; }
        decimal? FillLevel { get; set; }
        decimal? WarningAmount { get; set; }
        int Priority { get; set; }
        decimal? FeedUnloadToday { get; set; }
        long? LastFeedDelivery { get; set; }
        long? LastSetFillLevel { get; set; }
        long? EmptyForecast { get; set; }
        Guid? DeviceId { get; set; }
        bool IsDeleted { get; set; }
    }
}
