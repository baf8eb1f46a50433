/*
 * One history entry: the module and resource that changed, the object id as a string, a detail
 * text, the action type, and who modified it at which tick.
 */
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.HistoryLog.V1
{
    public interface IHistoryResponseData
    {
        Guid ContextId { get; set; }
        string ModuleId { get; set; }
        string ModuleName { get; set; }
        string ObjectId { get; set; }
        string ResourceName { get; set; }
        string Detail { get; set; }
        ActionType ActionType { get; set; }
        long ModifiedTick { get; set; }
        Guid ModifiedBy { get; set; }
    }
}
