/*
 * Activity log entry holding ids, an ActivityType, an optional animal count and a long
 * ActivityTick value for when it happened.
 */
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.ActivityLog
{
    public interface IBroilerActivityLogResponseDto
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        ActivityType ActivityType { get; set; }

        int? NumberOfAnimals { get; set; }

        long ActivityTick { get; set; }
    }
}
