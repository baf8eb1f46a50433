/*
 * V2 fill-level response; SourceType is non-nullable, so each returned entry always has a source
 * value, and Amount and ActivityTick are required too.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Silo.V2
{
    public interface ISiloFillLevelResponseData : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid SiloId { get; set; }

        Guid FarmId { get; set; }

        decimal Amount { get; set; }

        SourceType SourceType { get; set; }

        long ActivityTick { get; set; }

        bool IsObsolete { get; set; }

        bool IsDeleted { get; set; }
    }
}
