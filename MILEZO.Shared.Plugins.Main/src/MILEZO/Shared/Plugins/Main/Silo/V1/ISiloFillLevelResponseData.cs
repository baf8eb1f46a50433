/*
 * V1 response shape for a fill-level entry; Amount and ActivityTick are non-nullable here, unlike
 * in the request.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloFillLevelResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid SiloId { get; set; }
        Guid FarmId { get; set; }
        decimal Amount { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
