/*
 * Batch reminder response where every value is non-nullable, and which adds FarmId and an
 * IsDeleted flag to the request's fields.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder.V1
{
    public interface IBatchReminderResponseData : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid LocationId { get; set; }

        Guid FarmId { get; set; }

        int BatchDay { get; set; }

        string Description { get; set; }

        bool IsDeleted { get; set; }
    }
}
