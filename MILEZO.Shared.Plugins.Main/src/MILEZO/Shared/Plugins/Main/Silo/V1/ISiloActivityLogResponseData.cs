/*
 * Response shape for one silo activity log entry, typed by ActivityType, with an optional amount,
 * an activity tick and obsolete and deleted flags.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloActivityLogResponseData : IBaseResponseData
    {
        ActivityType ActivityType { get; set; }
        Guid Id { get; set; }
        Guid SiloId { get; set; }
        Guid FarmId { get; set; }
        decimal? Amount { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
