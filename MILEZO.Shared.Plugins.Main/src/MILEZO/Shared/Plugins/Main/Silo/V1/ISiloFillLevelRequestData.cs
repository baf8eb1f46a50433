/*
 * V1 request contract for setting a silo fill level; amount and tick are both nullable.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloFillLevelRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? SiloId { get; set; }
        decimal? Amount { get; set; }
        long? ActivityTick { get; set; }
    }
}
