/*
 * Request item holding a resource name, an optional context id and a LastUpdated tick value.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.ChangedResource.V1
{
    public interface IResourceItemRequestData
    {
        Guid? ContextId { get; set; }
        string Name { get; set; }
        long LastUpdated { get; set; }
    }
}
