/*
 * V2 response item; unlike in V1, ContextId is nullable here.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.ChangedResource.V2
{
    public interface IResourceItemResponseData
    {
        Guid? ContextId { get; set; }
        string Name { get; set; }
        long ModifiedTick { get; set; }
    }
}
