/*
 * Describes a silo fill-level reading as a silo reference, a numeric amount and an activity tick.
 * SiloFillLevelObjectInfoV2 extends these entries with SourceType.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo
{
    public class SiloFillLevelObjectInfo
    {
        public virtual ObjectPropMetadata SiloId => new ObjectPropMetadata(true);

        public virtual NumericPropMetadata Amount => new NumericPropMetadata(true, 0, 9999999);

        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);
    }
}
