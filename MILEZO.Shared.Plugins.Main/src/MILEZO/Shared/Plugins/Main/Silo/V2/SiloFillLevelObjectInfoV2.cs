/*
 * Adds a virtual SourceType reference that passes true to the inherited fill-level entries.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo.V2
{
    public class SiloFillLevelObjectInfoV2 : SiloFillLevelObjectInfo
    {
        public virtual ObjectPropMetadata SourceType => new ObjectPropMetadata(true);
    }
}
