/*
 * V2 request item; its members match the V1 request item exactly.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.ChangedResource.V2
{
    public interface IResourceItemRequestData
    {
        Guid? ContextId { get; set; }
        string Name { get; set; }
        long LastUpdated { get; set; }
    }
}
