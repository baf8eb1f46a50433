/*
 * History query filter: organization and farm ids, optional lists of resources, module ids,
 * actions and modifiers, an optional modified-tick range, and optional paging.
 */
using MILEZO.Shared.Core.Enums;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.Main.HistoryLog.V1
{
    public interface IHistoryRequestData
    {
        Guid OrganizationId { get; set; }
        Guid FarmId { get; set; }
        IEnumerable<string> Resources { get; set; }
        IEnumerable<string> ModuleIds { get; set; }
        IEnumerable<ActionType> Actions { get; set; }
        IEnumerable<Guid> ModifiedBys { get; set; }
        long? ModifiedFrom { get; set; }
        long? ModifiedTo { get; set; }
        int? PageIndex { get; set; }
        int? PageSize { get; set; }
    }
}
