/*
 * Builds property metadata for a dead-bird record. Each virtual getter creates a fresh metadata
 * object on every access, so no instance is shared, and the V1 subclass can override single
 * properties such as DeathReason and DeathCount.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerDeadBirdObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(true);
        public virtual ObjectPropMetadata MoveInId => new ObjectPropMetadata(true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);
        public virtual ObjectPropMetadata DeathReason => new ObjectPropMetadata(false);
        public virtual NumericPropMetadata DeathCount => new NumericPropMetadata(false, 0, 999999);
    }
}
