/*
 * Batch reminder sync request in which every field is nullable, so a client may omit any value.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder.V1
{
    public interface IBatchReminderRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        int? BatchDay { get; set; }

        string Description { get; set; }
    }
}
