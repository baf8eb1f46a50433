/*
 * Response item pairing a resource name and a non-nullable context id with its modified tick.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.ChangedResource.V1
{
    public interface IResourceItemResponseData
    {
        Guid ContextId { get; set; }
        string Name { get; set; }
        long ModifiedTick { get; set; }
    }
}
