/*
 * Location activity log response that ties an ActivityType to a location and a farm at a tick,
 * with obsolete and deleted flags.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IActivityLogResponseData : IBaseResponseData
    {
        ActivityType ActivityType { get; set; }
        Guid Id { get; set; }
        Guid LocationId { get; set; }
        Guid FarmId { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
