/*
 * Request contract for a silo; Id is a non-nullable Guid while every other member is nullable.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloRequestData : IBaseSyncRequestData
    {
        Guid Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        decimal? Capacity { get; set; }
        decimal? WarningAmount { get; set; }
        int? Priority { get; set; }
    }
}
