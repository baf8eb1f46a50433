/*
 * Describes a silo maintenance activity as metadata for the silo, a description, an activity tick,
 * and an optional service provider reference with a service number.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo
{
    public class SiloMaintenanceObjectInfo
    {
        public virtual ObjectPropMetadata SiloId => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Description => new StringPropMetadata(false, 250);

        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);

        public virtual ObjectPropMetadata ServiceProviderId => new ObjectPropMetadata(false);

        public virtual StringPropMetadata ServiceNo => new StringPropMetadata(false, 20);
    }
}
