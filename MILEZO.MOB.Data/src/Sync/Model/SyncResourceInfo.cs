/*
 * Describes one registered sync resource: its id, the context type it belongs to, the controller
 * type resolved for it, and whether its timestamp key and reported context id leave out the
 * context id.
 */
using MILEZO.MOB.Data.ChangedResources;
using System;

namespace MILEZO.MOB.Data.Sync.Model
{
    public class SyncResourceInfo
    {
        public string Id { get; set; }

        public ResourceContextType ContextType { get; set; }

        public Type ControllerType { get; set; }

        public bool IsNullContextId { get; set; }

        public SyncResourceInfo(string id, ResourceContextType contextType, Type controllerType, bool isNullContextId = false)
        {
            Id = id;
            ControllerType = controllerType;
            ContextType = contextType;
            IsNullContextId = isNullContextId;
        }
    }
}
