/*
 * V2 fill-level request; beyond V1 it carries an optional SourceType from the core enums, and
 * every member is nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V2
{
    public interface ISiloFillLevelRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? SiloId { get; set; }

        decimal? Amount { get; set; }

        SourceType? SourceType { get; set; }

        long? ActivityTick { get; set; }
    }
}
