/*
 * Describes a link between a silo and a location as two object references. Both pass true and are
 * built anew on each call.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.SiloLocation
{
    public class SiloLocationObjectInfo
    {
        public virtual ObjectPropMetadata SiloId => new ObjectPropMetadata(true);

        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(true);
    }
}
